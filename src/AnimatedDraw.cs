/*
 * Plays a looping animation from a sprite sheet whose frames sit side by side in one row, equal in
 * width and full height. Each Draw call adds the elapsed game time to a timer, moves the source
 * rectangle to the next frame once a frame period has passed, and draws that frame at the owner's
 * absolute position and rotation. The timer can be set from outside through its write-only
 * property.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    public class AnimatedDraw : DrawModule
    {
        protected float secondsPerFrame;
        protected int numberOfFrames;
        protected Rectangle frame;
        protected int frameWidth;
        protected int currentFrame;
        protected float timeSinceLastFrameChange;
        public float TimeSinceLastFrameChange
        {
            set { timeSinceLastFrameChange = value; }
        }
        public AnimatedDraw(SceneItem owner, Texture2D sprite, float framesPerSecond, int numberOfFrames)
            : base(owner, sprite)
        {
            this.secondsPerFrame = 1.0f / framesPerSecond;
            this.numberOfFrames = numberOfFrames;
            // Integer division: a 256-pixel sheet with 4 frames gives 64-pixel frames, and any
            // remainder columns are never shown. numberOfFrames of zero throws here.
            frameWidth = sprite.Width / numberOfFrames;
            currentFrame = 0;
            timeSinceLastFrameChange = 0;
            frame = new Rectangle(currentFrame * frameWidth, 0, frameWidth, sprite.Height);
        }

        public override void Draw(GameTime gameTime)
        {
            this.timeSinceLastFrameChange += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // At most one frame advances per call, so a long pause catches up one frame per Draw
            // rather than skipping ahead.
            if (timeSinceLastFrameChange >= secondsPerFrame)
            {
                // Subtracting the period keeps the leftover time. At 10 fps (0.1 s) with 0.13 s
                // accumulated, 0.03 s carries into the next frame.
                timeSinceLastFrameChange -= secondsPerFrame;
                currentFrame = (currentFrame + 1) % numberOfFrames;
                frame.X = currentFrame * frameWidth;
            }
            Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition, frame, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation),
                spriteOrigin, scale, mirroring, depth);
        }
    }
}
