// Stand-in for XNA 3.1 (see README.md): a storage container, a plain folder.

using System;

namespace Microsoft.Xna.Framework.Storage
{
    /// <summary>
    /// An open container: a folder where the game reads and writes its files with System.IO.
    /// </summary>
    public sealed class StorageContainer : IDisposable
    {
        private readonly string path;

        internal StorageContainer(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// The container's folder.
        /// </summary>
        public string Path
        {
            get { return this.path; }
        }

        /// <summary>
        /// Closes the container; the files stay.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
