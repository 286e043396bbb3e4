// Stand-in for XNA 3.1 (see README.md): a controller's state for one frame.

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// A controller's state for one frame. default(GamePadState) is a disconnected pad with nothing held.
    /// </summary>
    public struct GamePadState
    {
        private readonly Buttons buttons;
        private readonly GamePadThumbSticks thumbSticks;
        private readonly bool isConnected;

        internal GamePadState(Buttons buttons, GamePadThumbSticks thumbSticks, bool isConnected)
        {
            this.buttons = buttons;
            this.thumbSticks = thumbSticks;
            this.isConnected = isConnected;
        }

        public bool IsConnected
        {
            get { return this.isConnected; }
        }

        public GamePadThumbSticks ThumbSticks
        {
            get { return this.thumbSticks; }
        }

        public bool IsButtonDown(Buttons button)
        {
            return (this.buttons & button) == button;
        }

        public bool IsButtonUp(Buttons button)
        {
            return (this.buttons & button) != button;
        }
    }
}
