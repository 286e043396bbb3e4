// Stand-in for XNA 3.1 (see README.md): the media player.

namespace Microsoft.Xna.Framework.Media
{
    /// <summary>
    /// The media player: the user never plays their own music, so the game keeps control.
    /// </summary>
    public static class MediaPlayer
    {
        public static bool GameHasControl
        {
            get { return true; }
        }
    }
}
