/*
 * Draws a boss sprite whose texture holds two equal frames side by side, showing the left half
 * normally and the right half after a BossHit message. The chosen frame is kept in currentFrame
 * and reused by every Draw call until a BossNormal message switches it back.
 */
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    internal class BossDraw : DrawModule
    {
        private Rectangle currentFrame;
        private int frameWidth;
        private int frameHeight;

        public BossDraw(SceneItem owner, Microsoft.Xna.Framework.Graphics.Texture2D sprite)
            : base(owner, sprite)
        {
            // Integer division splits the sheet into halves: a 128 px wide texture gives 64 px
            // frames, so the hit frame starts at X = 64.
            frameWidth = sprite.Width / 2;
            frameHeight = sprite.Height;
            currentFrame = new Rectangle(0, 0, frameWidth, frameHeight);
        }
        public override void Draw(GameTime gameTime)
        {
            Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition, currentFrame, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth);
        }
        public override void ReceiveMessage(Message message)
        {
            switch(message.MessageInfo)
            {
                case MessageInfo.BossHit:
                    // Only the X offset of the source rectangle changes; width and height stay
                    // fixed from the constructor.
                    currentFrame.X = frameWidth;
                    break;
                case MessageInfo.BossNormal:
                    currentFrame.X = 0;
                    break;
            }
            base.ReceiveMessage(message);
        }
    }
}
