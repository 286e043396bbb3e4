using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// Component for displaying FPS count on screen.
    /// </summary>
    public class FpsCounter : DrawableGameComponent
    {
        const float UPDATE_INTERVAL = 0.5f;

        private float timeSinceLastUpdateOfFps;
        private int frameCount;
        private float currentFps;
        private SpriteFont font;
        private Vector2 position;

        /// <summary>
        /// Creates a new FPS counter's Game component.
        /// </summary>
        public FpsCounter(Game game)
            : base(game)
        {
            timeSinceLastUpdateOfFps = 0.0f;
            frameCount = 0;
            currentFps = 0;
            position = new Vector2(20);

            // The font is loaded in the constructor, so Game.Content must be ready when the
            // counter is created.
            font = game.Content.Load<SpriteFont>("Fonts\\arial");
        }

        /// <summary>
        /// Updates the counter and draws it.
        /// </summary>
        /// <param name="gameTime">Inherited from base.</param>
        public override void Draw(GameTime gameTime)
        {
            // Frames are counted in Draw, so the figure reflects rendered frames rather than
            // update calls.
            frameCount++;
            timeSinceLastUpdateOfFps += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // The average is recomputed after just over half a second has passed. For example, 31
            // frames over 0.516 s gives 60.08.
            if (timeSinceLastUpdateOfFps > UPDATE_INTERVAL)
            {
                currentFps = frameCount / timeSinceLastUpdateOfFps;
                frameCount = 0;
                timeSinceLastUpdateOfFps = 0;
            }
            // Globals.SpriteBatch must already be between Begin and End when this component draws.
            Globals.SpriteBatch.DrawString(font, "Current FPS: " + currentFps.ToString("#0.00"), position, Color.Black);
            base.Draw(gameTime);
        }
    }
}
