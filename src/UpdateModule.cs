/*
 * Abstract base for per-frame behaviour attached to a scene item: subclasses implement Update,
 * which is passed the frame's GameTime. Destroy drops the owner reference, and ReceiveMessage
 * destroys any message by default.
 */
namespace NinjaGuardian
{
    public abstract class UpdateModule : IReceiveMessage
    {
        protected SceneItem owner;

        public abstract void Update(Microsoft.Xna.Framework.GameTime gameTime);

        protected UpdateModule(SceneItem owner)
        {
            this.owner = owner;
        }

        public virtual void Destroy()
        {
            this.owner = null;
        }

        public virtual void ReceiveMessage(Message message)
        {
            message.Destroy();
        }

        /// <summary>
        /// A null address is skipped, so the message is then neither delivered nor destroyed.
        /// </summary>
        public void SendMessage(Message message, IReceiveMessage address)
        {
            if (address != null)
            {
                address.ReceiveMessage(message);
            }
        }
    }
}
