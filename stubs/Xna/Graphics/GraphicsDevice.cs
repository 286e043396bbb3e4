// Stand-in for XNA 3.1 (see README.md): the graphics device, which rasterizes nothing.

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The graphics device. Nothing is rasterized: render targets and clears are accepted and have no effect;
    /// what is drawn is recorded by SpriteBatch.
    /// </summary>
    public sealed class GraphicsDevice
    {
        private readonly PresentationParameters presentationParameters = new PresentationParameters();

        internal GraphicsDevice()
        {
        }

        public PresentationParameters PresentationParameters
        {
            get { return this.presentationParameters; }
        }

        /// <summary>
        /// Accepted; no effect (null means the back buffer).
        /// </summary>
        public void SetRenderTarget(int renderTargetIndex, RenderTarget2D renderTarget)
        {
        }

        /// <summary>
        /// Accepted; no effect.
        /// </summary>
        public void Clear(Color color)
        {
        }
    }
}
