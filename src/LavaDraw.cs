using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// This draw module is for the lava effect the player dies in. 
    /// It draws two lava boards, each made of the texture drawn twice so it can scroll continually.
    /// The back board moves to the right.
    /// The translucent front board on top of it moves either to the right (faster) or to the left.
    /// </summary>
    public class LavaDraw : DrawModule
    {
        private Vector2 drawPositionFront;
        private Vector2 drawPositionBack;
        private bool sameDir;
        private Color frontLavaColor;
        private float speed;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="owner"> The SceneItem that will hold this module. </param>
        /// <param name="sprite"> Texture2D The sprite that I want to draw. </param>
        /// <param name="drawPosition"> The position that I wish to draw the sprite on. </param>
        /// <param name="speed"> The speed the back lava board travels at. The front board's speed is based on it.</param>
        /// <param name="sameDir"> If both lava boards are going to move in the same direction. If true the front board's speed will be increased by 50, otherwise by 10. </param>
        public LavaDraw(SceneItem owner, Texture2D sprite, Vector2 drawPosition, float speed, bool sameDir)
            : base(owner, sprite)
        {
            this.drawPositionFront = drawPosition;
            this.drawPositionBack = drawPosition;
            this.speed = speed;
            // Alpha 96 of 255 makes the front board about 38% opaque, so the back board shows
            // through.
            this.frontLavaColor = new Color(Color.White, 96);
            this.sameDir = sameDir;
        }

        /// <summary>
        /// implement abstract draw function
        /// </summary>
        /// <param name="gameTime"> conatins the gameTime </param>
        public override void Draw(GameTime gameTime)
        {
            // Speed is in pixels per second: 100 over a 0.016 s frame moves 1.6 pixels.
            drawPositionBack.X += speed * (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Subtracting the width instead of resetting to zero keeps the overshoot, so the loop
            // shows no jump: with a 256-pixel-wide texture, 260 becomes 4. One subtraction is
            // enough only while a frame's step is under one width.
            if (drawPositionBack.X > sprite.Width)
            {
                drawPositionBack.X -= sprite.Width;
            }

            // Draw the texture in two places in order to be able to move the background lava continually
            Globals.SpriteBatch.Draw(sprite, drawPositionBack, null, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth + 0.01f);
            // The second copy sits one texture width to the left and fills the gap the first copy
            // leaves as it slides right.
            drawPositionBack.X -= sprite.Width;
            Globals.SpriteBatch.Draw(sprite, drawPositionBack, null, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth + 0.01f);
            // Restores the stored position. Without it the board would shift one width left every
            // frame.
            drawPositionBack.X += sprite.Width;


            if (sameDir)
            {
                // To the right movement
                drawPositionFront.X += (speed + 50) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                if (drawPositionFront.X > sprite.Width)
                {
                    drawPositionFront.X -= sprite.Width;
                }

                // Draw the texture in two places in order to be able to move the foreground lava continually
                Globals.SpriteBatch.Draw(sprite, drawPositionFront, null, frontLavaColor, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, SpriteEffects.FlipHorizontally, depth);
                drawPositionFront.X -= Sprite.Width;
                Globals.SpriteBatch.Draw(sprite, drawPositionFront, null, frontLavaColor, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, SpriteEffects.FlipHorizontally, depth);
                drawPositionFront.X += Sprite.Width;
            }
            else
            {
                // To the left movemnet
                drawPositionFront.X -= (speed + 10) * (float)gameTime.ElapsedGameTime.TotalSeconds;
                // Keeps X between 0 and the width, so the left copy still covers the start of the
                // board.
                if (drawPositionFront.X < 0)
                {
                    drawPositionFront.X += sprite.Width;
                }

                // Draw the texture in two places in order to be able to move the foreground lava continually
                Globals.SpriteBatch.Draw(sprite, drawPositionFront, null, frontLavaColor, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, SpriteEffects.FlipHorizontally, depth);
                drawPositionFront.X -= Sprite.Width;
                Globals.SpriteBatch.Draw(sprite, drawPositionFront, null, frontLavaColor, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, SpriteEffects.FlipHorizontally, depth);
                drawPositionFront.X += Sprite.Width;
            }
        }
    }
}
