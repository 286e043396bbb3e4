using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using System.IO;

namespace NinjaGuardian
{
	/// <summary>
	/// contains preloaded game assets
	/// like textures, fonts and shaders
	/// </summary>
	public class ContentService : IDisposable
	{
		/// <summary>
		/// contains the assets
		/// </summary>
		private Dictionary<string, object> content;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public ContentService()
		{
			this.content = new Dictionary<string, object>();
		}

		/// <summary>
		/// Loads all game content
		/// </summary>
		public void LoadAllContent()
		{
			// get paths for textures 
			// assume the texture folder does not contain folders
			DirectoryInfo di = new DirectoryInfo(Globals.Game.Content.RootDirectory);
			// Only top-level folders named exactly Textures, Fonts or Shader are loaded, and their
			// subfolders are never read.
			DirectoryInfo[] srcFolders = di.GetDirectories();
			for (int i = 0; i < srcFolders.Length; i++)
			{
				FileInfo[] srcFiles = srcFolders[i].GetFiles();

				for (int j = 0; j < srcFiles.Length; j++)
				{
					/////////////////////
					// Load in textures
					if (srcFolders[i].Name.CompareTo("Textures") == 0)
					{
						// The asset name is the folder name plus the file name minus its last four
						// characters, so "Hero.xnb" in Textures becomes "Textures\Hero"; a file
						// name under four characters throws here.
						string assetName = srcFolders[i].Name + "\\" + 
							srcFiles[j].Name.Substring(0, (srcFiles[j].Name.Length - 4));

						// Add throws on a duplicate key, so two files whose names match once cut
						// cannot share a folder.
						this.content.Add(assetName, 
							Globals.Game.Content.Load<Texture2D>(assetName));
					}
					///////////////////////
					// Load in fonts
					else if (srcFolders[i].Name.CompareTo("Fonts") == 0)
					{
						string assetName = srcFolders[i].Name + "\\" +
							srcFiles[j].Name.Substring(0, (srcFiles[j].Name.Length - 4));

						this.content.Add(assetName,
							Globals.Game.Content.Load<SpriteFont>(assetName));
					}
					/////////////////////////
					// Load Effects / Shaders
					else if (srcFolders[i].Name.CompareTo("Shader") == 0)
					{
						string assetName = srcFolders[i].Name + "\\" +
							srcFiles[j].Name.Substring(0, (srcFiles[j].Name.Length - 4));

						this.content.Add(assetName,
							Globals.Game.Content.Load<Effect>(assetName));
					}
				}
			}
		}

		/// <summary>
		/// Loads the given contents in to the 
		/// story content service
		/// </summary>
		/// <typeparam name="T">type of content</typeparam>
		/// <param name="path">path to load from</param>
		public T Load<T>(string path)
		{
			// Any failure, such as a missing key, a wrong type, a null path or a disposed service,
			// returns default(T) instead of throwing.
			try
			{
				// Only doubled forward slashes are turned into the backslash used in the stored
				// keys.
				path = path.Replace("//", "\\");
		
				return (T) this.content[path];
			}
			catch
			{
				return default(T);
			}
		}

		/// <summary>
		/// Dipose the content service
		/// </summary>
		public void Dispose()
		{
			// Dispose runs once; after it every Load returns default(T).
			this.content.Clear();
			this.content = null;
		}
	}
}
