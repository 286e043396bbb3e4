// Stand-in for XNA 3.1 (see README.md): a render target.

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A surface to draw into. Its texture has its size and no name, so drawing it is not recorded.
    /// </summary>
    public sealed class RenderTarget2D
    {
        private readonly Texture2D texture;

        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, int numberLevels,
            SurfaceFormat format, MultiSampleType multiSampleType, int multiSampleQuality)
        {
            this.texture = new Texture2D(width, height, null);
        }

        public Texture2D GetTexture()
        {
            return this.texture;
        }
    }
}
