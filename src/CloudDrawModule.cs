/*
 * Passes owner and sprite to the base DrawModule and destroys every message it receives without
 * reading it.
 */
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    public class CloudDrawModule : DrawModule
    {
        public CloudDrawModule(SceneItem owner, Texture2D sprite) : base(owner, sprite)
        {
        }

        public override void ReceiveMessage(Message message)
        {
            message.Destroy();
        }
    }
}
