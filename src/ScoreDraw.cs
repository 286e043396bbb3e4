using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// Displays current score.
    /// </summary>
    public class ScoreDraw : DrawModule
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
        /// Creates a new ScoreDraw module.
        /// </summary>
        /// <param name="owner">SceneItem that uses this module.</param>
        /// <param name="font">Font to use when drawing text.</param>
        /// <param name="color">Color of the text.</param>
        public ScoreDraw(SceneItem owner, SpriteFont font, Color color)
            : base(owner)
        {
            this.font = font;
            this.color = color;
        }

        /// <summary>
        /// Draws desired text at in the specified position and with specified parameters.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // The owner must have a Parent with a DrawModule and a Sprite. The score is centred on
            // half of that sprite's width, 18 pixels above the owner.
            Vector2 position = new Vector2(owner.Parent.DrawModule.Sprite.Width * 0.5f, -18);
            // For example, a parent sprite 200 wide and score text 30 wide place the text at x =
            // 100 - 15 = 85.
            position.X = position.X - font.MeasureString(ScoreKeeper.CurrentScore.ToString()).X * 0.5f;
            // The score is read from ScoreKeeper and converted to text on every draw.
            Globals.SpriteBatch.DrawString(font, ScoreKeeper.CurrentScore.ToString(), owner.AbsoloutePosition + position, color, 0.0f, Vector2.Zero,
                1.0f, SpriteEffects.None, depth);
        }
    }
}
