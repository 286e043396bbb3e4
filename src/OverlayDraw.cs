using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// Scrolls background that serves as an overlay for another tile.
    /// </summary>
    public class OverlayDraw : DrawModule
    {
        private Vector2 drawPos;

        /// <summary>
        /// Creates a new OverlayDraw module.
        /// </summary>
        /// <param name="owner">SceneItem that uses this module.</param>
        /// <param name="sprite">Texture to draw.</param>
        public OverlayDraw(SceneItem owner, Texture2D sprite)
            : base(owner, sprite)
        {
            drawPos = Vector2.Zero;
        }

        /// <summary>
        /// Draws the overlay.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            //move the y value up 300 pixels per second
            drawPos.Y -= 300 * (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Wrapping back by one height keeps Y within one sprite height above zero. For
            // example, with a height of 400, -405 becomes -5.
            if (drawPos.Y < -sprite.Height)
            {
                drawPos.Y += sprite.Height;
            }

            Globals.SpriteBatch.Draw(sprite, drawPos, null, blendColorAlpha, 
                MathHelper.ToRadians(owner.AbsolouteRotation),
                spriteOrigin, scale, mirroring, depth);

            // A second copy is drawn one sprite height lower to fill the gap the first copy leaves
            // as it scrolls up.
            drawPos.Y += sprite.Height;

            Globals.SpriteBatch.Draw(sprite, drawPos, null, blendColorAlpha,
                MathHelper.ToRadians(owner.AbsolouteRotation),
                spriteOrigin, scale, mirroring, depth);

            // The offset is restored so the scroll position carries over to the next frame.
            drawPos.Y -= sprite.Height;
        }
    }

}
