// Stand-in for XNA 3.1 (see README.md): the one storage device, a folder beside the program.

using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    /// <summary>
    /// The one storage device, always connected: its containers are folders under SavedGames/ beside the program.
    /// </summary>
    public sealed class StorageDevice
    {
        internal static readonly StorageDevice TheDevice = new StorageDevice();

        private StorageDevice()
        {
        }

        public bool IsConnected
        {
            get { return true; }
        }

        /// <summary>
        /// Opens the container of that name: the folder SavedGames/&lt;titleName&gt; beside the program,
        /// created if it does not exist.
        /// </summary>
        public StorageContainer OpenContainer(string titleName)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "SavedGames", titleName);
            Directory.CreateDirectory(path);
            return new StorageContainer(path);
        }
    }
}
