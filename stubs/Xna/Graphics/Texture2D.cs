// Stand-in for XNA 3.1 (see README.md): a texture, known by its size and asset name.

using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A texture: its size and its name (the last segment of its asset name, e.g. "intro_screen";
    /// null for a render target's texture). It holds no pixels.
    /// </summary>
    public class Texture2D
    {
        private readonly int width;
        private readonly int height;
        private readonly string name;

        /// <summary>
        /// What was last drawn into a render target's texture; null for a texture loaded from content.
        /// </summary>
        internal readonly List<string> Rendered;

        internal Texture2D(int width, int height, string name, List<string> rendered = null)
        {
            this.width = width;
            this.height = height;
            this.name = name;
            this.Rendered = rendered;
        }

        public int Width
        {
            get { return this.width; }
        }

        public int Height
        {
            get { return this.height; }
        }

        public string Name
        {
            get { return this.name; }
        }
    }
}
