using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// The animated draw class, but only plays the sequence once
    /// </summary>
    public class AnimateOnceDraw : AnimatedDraw
    {
        public AnimateOnceDraw(SceneItem owner, Texture2D sprite, float framesPerSecond, int numberOfFrames)
            : base(owner, sprite, framesPerSecond, numberOfFrames)
        {
        }

        /// <summary>
        /// Advances the animation until the last frame is reached, then draws the current frame.
        /// </summary>
        /// <param name="gameTime">The game time.</param>
        public override void Draw(GameTime gameTime)
        {
            // Once the last frame is reached, time stops accumulating and the sprite stays on that
            // frame for good.
            if (currentFrame != numberOfFrames - 1)
            {
                timeSinceLastFrameChange += (float)gameTime.ElapsedGameTime.TotalSeconds;

                if (timeSinceLastFrameChange >= secondsPerFrame)
                {
                    // Subtracting keeps the leftover time so the frame rate stays steady. Only one
                    // frame advances per Draw, even after a long pause.
                    timeSinceLastFrameChange -= secondsPerFrame;
                    currentFrame++;

                    //if gone past the end, go back to end
                    if (currentFrame >= numberOfFrames)
                    {
                        currentFrame = numberOfFrames - 1;
                    }

                    // Frames sit side by side in one row. Example: frame 3 at width 32 starts at X
                    // 96.
                    frame.X = currentFrame * frameWidth;
                }
            }

            Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition, frame, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth);
        }
    }
}
