// Stand-in for XNA 3.1 (see README.md): the content loader, reading plain files.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>
    /// Loads assets from plain files under RootDirectory: asset "Textures\\name" (or "Textures//name",
    /// "Textures/name") is the file Textures/name.&lt;any extension&gt;, names matched exactly. A Texture2D is a
    /// PNG (its size read from the header); a SpriteFont is a PNG of one glyph cell; an Effect is any file.
    /// The same asset name gives the same object.
    /// </summary>
    public class ContentManager
    {
        private static readonly byte[] PngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        private readonly Dictionary<string, object> loaded = new Dictionary<string, object>();

        public ContentManager(IServiceProvider serviceProvider)
        {
            this.RootDirectory = string.Empty;
        }

        public string RootDirectory { get; set; }

        public T Load<T>(string assetName)
        {
            if (assetName == null)
            {
                throw new ArgumentNullException("assetName");
            }
            string[] segments = assetName.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            string key = string.Join("/", segments);

            object asset;
            if (!this.loaded.TryGetValue(key, out asset))
            {
                string file = this.FindFile(assetName, segments);
                asset = Read(typeof(T), file, segments[segments.Length - 1]);
                this.loaded.Add(key, asset);
            }
            if (!(asset is T))
            {
                throw new ContentLoadException(
                    "Asset \"" + assetName + "\" is a " + asset.GetType().Name + ", not a " + typeof(T).Name + ".");
            }
            return (T)asset;
        }

        /// <summary>
        /// The file &lt;RootDirectory&gt;/&lt;folders&gt;/&lt;name&gt;.&lt;extension&gt;, with exact case.
        /// </summary>
        private string FindFile(string assetName, string[] segments)
        {
            if (segments.Length > 0)
            {
                string name = segments[segments.Length - 1];
                string folder = Path.Combine(new[] { this.RootDirectory }.Concat(segments.Take(segments.Length - 1)).ToArray());
                if (Directory.Exists(folder))
                {
                    string file = Directory.GetFiles(folder)
                        .Where(f => Path.HasExtension(f) && Path.GetFileNameWithoutExtension(f) == name)
                        .OrderBy(f => f, StringComparer.Ordinal)
                        .FirstOrDefault();
                    if (file != null)
                    {
                        return file;
                    }
                }
            }
            throw new ContentLoadException(
                "Error loading \"" + assetName + "\". File not found under \"" + this.RootDirectory + "\".");
        }

        private static object Read(Type type, string file, string name)
        {
            if (type == typeof(Texture2D))
            {
                int[] size = ReadPngSize(file);
                return new Texture2D(size[0], size[1], name);
            }
            if (type == typeof(SpriteFont))
            {
                int[] size = ReadPngSize(file);
                return new SpriteFont(size[0], size[1]);
            }
            if (type == typeof(Effect))
            {
                return new Effect();
            }
            throw new ContentLoadException("The stand-in cannot load a " + type.Name + " (\"" + file + "\").");
        }

        /// <summary>
        /// Width and height from a PNG's IHDR header: bytes 16..23, big-endian.
        /// </summary>
        private static int[] ReadPngSize(string file)
        {
            byte[] header = new byte[24];
            int read;
            using (FileStream stream = File.OpenRead(file))
            {
                read = stream.ReadAtLeast(header, header.Length, false);
            }
            if (read < header.Length || !header.Take(8).SequenceEqual(PngSignature))
            {
                throw new ContentLoadException("\"" + file + "\" is not a PNG file.");
            }
            int width = (header[16] << 24) | (header[17] << 16) | (header[18] << 8) | header[19];
            int height = (header[20] << 24) | (header[21] << 16) | (header[22] << 8) | header[23];
            return new[] { width, height };
        }
    }
}
