// Stand-in for XNA 3.1 (see README.md): the positions of a controller's sticks.

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// Where the two sticks are pushed, each axis from -1 to 1 (+Y is up).
    /// </summary>
    public struct GamePadThumbSticks
    {
        private readonly Vector2 left;
        private readonly Vector2 right;

        internal GamePadThumbSticks(Vector2 left, Vector2 right)
        {
            this.left = left;
            this.right = right;
        }

        public Vector2 Left
        {
            get { return this.left; }
        }

        public Vector2 Right
        {
            get { return this.right; }
        }
    }
}
