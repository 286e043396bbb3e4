// Stand-in for XNA 3.1 (see README.md): Rectangle, computed for real.

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// An integer rectangle: top-left corner, width and height.
    /// </summary>
    public struct Rectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rectangle(int x, int y, int width, int height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        public int Left
        {
            get { return this.X; }
        }

        public int Right
        {
            get { return this.X + this.Width; }
        }

        public int Top
        {
            get { return this.Y; }
        }

        public int Bottom
        {
            get { return this.Y + this.Height; }
        }

        /// <summary>
        /// Grows the rectangle by the given amounts on each side.
        /// </summary>
        public void Inflate(int horizontalAmount, int verticalAmount)
        {
            this.X -= horizontalAmount;
            this.Y -= verticalAmount;
            this.Width += horizontalAmount * 2;
            this.Height += verticalAmount * 2;
        }
    }
}
