/*
 * Draws an archer using one half-width slice of its sprite, and moves the slice's left edge
 * between 21 for the waiting pose and 0 for the attacking pose when the matching message arrives.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    class ArcherDraw : DrawModule
    {
        private Rectangle frame;

        public ArcherDraw(SceneItem owner, Texture2D sprite)
            :base(owner, sprite)
        {
            // The width is half the texture width and the height is the full texture height; the X
            // offset starts at the waiting pose.
            this.frame = new Rectangle(21, 0, sprite.Width / 2, sprite.Height);
        }

        public override void Draw(GameTime gameTime)
        {
            Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition, this.frame, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation),
                                      spriteOrigin, scale, mirroring, depth);
        }

        public override void ReceiveMessage(Message message)
        {
            switch (message.MessageInfo)
            {
                case MessageInfo.ArcherWait:
                    this.frame.X = 21;
                    break;
                case MessageInfo.ArcherAttack:
                    this.frame.X = 0;
                    break;
            }

            // Only the two archer messages change the frame. Every message, including
            // SetDirection, which the base class would act on, is destroyed here without other
            // effect.
            message.Destroy();
        }
    }
}
