using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace NinjaGuardian
{
    /// <summary>
    /// The demo graphical credits
    /// </summary>
    public class NinjaCreditsDraw : DrawModule
    {
        private Rectangle rectangle;
        
        public NinjaCreditsDraw(SceneItem owner, Texture2D sprite)
            : base(owner, sprite)
        {
            // Starts on the 32x32 cell at x 64 and switches to the cell at x 0 once NinjaLand
            // arrives.
            rectangle = new Rectangle(64, 0, 32, 32);
            depth = .2f;
        }

        /// <summary>
        /// Draw the ninja with the background colour and his scale.
        /// </summary>
        /// <param name="gameTime">The game time.</param>
        public override void Draw(GameTime gameTime)
        {
            // Rotation is fixed at 0, so the owner's rotation is ignored.
            Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition, rectangle, blendColorAlpha, 0.0f, spriteOrigin, scale, mirroring, depth);
        }

        public override void ReceiveMessage(Message message)
        {
            if (message.MessageInfo == MessageInfo.NinjaLand)
            {
                rectangle = new Rectangle(0, 0, 32, 32);
            }

            // The base still receives every message, NinjaLand included.
            base.ReceiveMessage(message);
        }
    }
}
