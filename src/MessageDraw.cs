using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// Draws the current message in the right side bar, or nothing while it has no sprite.
    /// </summary>
    public class MessageDraw : DrawModule
    {
        public MessageDraw(SceneItem owner)
            : base(owner)
        {
        }

        public override void Draw(GameTime gameTime)
        {
            // Skips the base draw until SetSprite supplies a texture, so an empty message slot
            // draws nothing.
            if (this.sprite != null)
            {
                base.Draw(gameTime);
            }
        }

        public void SetSprite(Texture2D sprite)
        {
            this.sprite = sprite;
        }
    }
}
