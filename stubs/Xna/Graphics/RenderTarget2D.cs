// Stand-in for XNA 3.1 (see README.md): a render target.

using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A surface to draw into. Its texture has its size and no name, and holds what was drawn into it.
    /// </summary>
    public sealed class RenderTarget2D
    {
        private readonly Texture2D texture;

        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, int numberLevels,
            SurfaceFormat format, MultiSampleType multiSampleType, int multiSampleQuality)
        {
            this.texture = new Texture2D(width, height, null, new List<string>());
        }

        public Texture2D GetTexture()
        {
            return this.texture;
        }
    }
}
