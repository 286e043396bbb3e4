using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace NinjaGuardian
{
    /// <summary>
    /// Shows the highest height reached, divided by 16, centred above the parent's sprite.
    /// </summary>
    public class HeightDraw : DrawModule
    {
        private string text;
        private SpriteFont font;

        private Color color;

        #region Properties
        /// <summary>
        /// Gets or sets the text of the display.
        /// </summary>
        public string Text { get { return text; } set { text = value; } }

        /// <summary>
        /// Gets or sets the sprite font used by the display.
        /// </summary>
        public SpriteFont Font { get { return font; } set { font = value; } }

        /// <summary>
        /// Gets or sets the color of the text in the display.
        /// </summary>
        public Color Color { get { return color; } set { color = value; } }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new draw module for text with the given owner, sprite font, and color.
        /// </summary>
        /// <param name="font"></param>
        /// <param name="color"></param>
        /// <param name="owner"></param>
        public HeightDraw(SceneItem owner, SpriteFont font, Color color) : base (owner)
        {
            this.font = font;
            this.color = color;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Draws the highest reached height above the parent's sprite.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // X starts at half the parent sprite's width. Y sits 18 above the owner's position.
            // This requires the parent to have a draw module with a sprite.
            Vector2 alignment = new Vector2(owner.Parent.DrawModule.Sprite.Width * 0.5f, -18);

            // Subtracting half the text width centres the text. For example, a 64-wide sprite with
            // 20-wide text gives X = 22.
            alignment.X -= font.MeasureString((ScoreKeeper.HighestHeight / 16).ToString()).X * 0.5f;

            // This text has to match the measured string at 243, or the centring will drift.
            Globals.SpriteBatch.DrawString(font, (ScoreKeeper.HighestHeight / 16).ToString(),
                owner.AbsoloutePosition + alignment, color, 0, Vector2.Zero, 1, SpriteEffects.None, depth);
        }
        #endregion
    }
}
