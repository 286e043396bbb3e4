// Stand-in for XNA 3.1 (see README.md): the graphics device, which rasterizes nothing.

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The graphics device. Nothing is rasterized: what is drawn is recorded by SpriteBatch, into the
    /// render target set here, or onto the screen.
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
        /// The render target drawn into, or null for the screen.
        /// </summary>
        internal RenderTarget2D RenderTarget { get; private set; }

        public void SetRenderTarget(int renderTargetIndex, RenderTarget2D renderTarget)
        {
            this.RenderTarget = renderTarget;
        }

        /// <summary>
        /// Clearing a render target forgets what was drawn into it; the screen starts empty each frame.
        /// </summary>
        public void Clear(Color color)
        {
            if (this.RenderTarget != null)
            {
                this.RenderTarget.GetTexture().Rendered.Clear();
            }
        }
    }
}
