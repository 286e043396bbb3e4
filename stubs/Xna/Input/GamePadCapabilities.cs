// Stand-in for XNA 3.1 (see README.md): what a controller is.

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// Whether a controller is plugged in.
    /// </summary>
    public struct GamePadCapabilities
    {
        private readonly bool isConnected;

        internal GamePadCapabilities(bool isConnected)
        {
            this.isConnected = isConnected;
        }

        public bool IsConnected
        {
            get { return this.isConnected; }
        }
    }
}
