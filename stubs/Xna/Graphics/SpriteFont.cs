// Stand-in for XNA 3.1 (see README.md): a fixed-width font.

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A fixed-width font: every character is one glyph cell.
    /// </summary>
    public sealed class SpriteFont
    {
        private readonly int cellWidth;
        private readonly int cellHeight;

        internal SpriteFont(int cellWidth, int cellHeight)
        {
            this.cellWidth = cellWidth;
            this.cellHeight = cellHeight;
        }

        /// <summary>
        /// The size of a string: characters times the cell width, by the cell height.
        /// </summary>
        public Vector2 MeasureString(string text)
        {
            return new Vector2(text.Length * this.cellWidth, this.cellHeight);
        }
    }
}
