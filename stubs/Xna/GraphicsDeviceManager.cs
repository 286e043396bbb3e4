// Stand-in for XNA 3.1 (see README.md): the game's graphics settings.

using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Holds the game's graphics device and the back buffer size the game asks for.
    /// </summary>
    public sealed class GraphicsDeviceManager
    {
        private readonly GraphicsDevice graphicsDevice;

        /// <summary>
        /// Creates the device and registers it with the game (Game.GraphicsDevice).
        /// </summary>
        public GraphicsDeviceManager(Game game)
        {
            this.PreferredBackBufferWidth = 800;
            this.PreferredBackBufferHeight = 600;
            this.graphicsDevice = new GraphicsDevice();
            this.ApplyChanges();
            game.GraphicsDeviceManager = this;
        }

        public GraphicsDevice GraphicsDevice
        {
            get { return this.graphicsDevice; }
        }

        public int PreferredBackBufferWidth { get; set; }

        public int PreferredBackBufferHeight { get; set; }

        /// <summary>
        /// Kept, no effect: frames are paced by the game loop.
        /// </summary>
        public bool SynchronizeWithVerticalRetrace { get; set; }

        /// <summary>
        /// Kept, no effect: there is no window.
        /// </summary>
        public bool IsFullScreen { get; set; }

        /// <summary>
        /// Gives the device's back buffer the preferred size.
        /// </summary>
        public void ApplyChanges()
        {
            this.graphicsDevice.PresentationParameters.BackBufferWidth = this.PreferredBackBufferWidth;
            this.graphicsDevice.PresentationParameters.BackBufferHeight = this.PreferredBackBufferHeight;
        }
    }
}
