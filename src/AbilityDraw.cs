using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// Draws ability counters.
    /// </summary>
    public class AbilityDraw : DrawModule
    {
        private string text;
        private SpriteFont font;
        private Color color;

        /// <summary>
        /// Text to draw.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// SpriteFont to be used for drawing.
        /// </summary>
        public SpriteFont Font
        {
            get { return font; }
            set { font = value; }
        }

        /// <summary>
        /// Color in which to draw the text.
        /// </summary>
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// Creates a new AbilityDraw module.
        /// </summary>
        /// <param name="owner">SceneItem that owns the module.</param>
        /// <param name="font">Font with which to draw the text.</param>
        /// <param name="color">Color in which to draw the text.</param>
        public AbilityDraw(SceneItem owner, SpriteFont font, Color color)
            : base(owner)
        {
            this.font = font;
            this.color = color;
        }

        /// <summary>
        /// Draws the ability counters.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // The counters sit 20 pixels above the owner. The horizontal offsets 52 and 124 are
            // the centre points of the shield and double-jump counters.
            Vector2 position = new Vector2(52, -20);
            // Subtracting half the measured width keeps the number centred on x = 52 as it gains
            // digits. For example, text 10 pixels wide starts at 47, and text 20 wide starts at
            // 42.
            position.X = position.X - font.MeasureString(Globals.NumberOfShields.ToString()).X * 0.5f;
            Globals.SpriteBatch.DrawString(font, Globals.NumberOfShields.ToString(), owner.AbsoloutePosition + position, color, 0.0f, Vector2.Zero,
                1.0f, SpriteEffects.None, depth);

            // The same centring is applied around x = 124 for the double-jump count.
            position = new Vector2(124, -20);
            position.X = position.X - font.MeasureString(Globals.NumberOfDoubleJumps.ToString()).X * 0.5f;
            Globals.SpriteBatch.DrawString(font, Globals.NumberOfDoubleJumps.ToString(), owner.AbsoloutePosition + position, color, 0.0f, Vector2.Zero,
                1.0f, SpriteEffects.None, depth);

        }
    }
}
