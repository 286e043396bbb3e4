// Stand-in for XNA 3.1 (see README.md): the error a failed content load throws.

using System;

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>
    /// Thrown when an asset cannot be loaded, e.g. when its file is missing.
    /// </summary>
    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message)
            : base(message)
        {
        }
    }
}
