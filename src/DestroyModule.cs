/*
 * Abstract base for an action run through Execute for its owner; it keeps the owner reference,
 * which Destroy drops.
 */
namespace NinjaGuardian
{
    public abstract class DestroyModule : IReceiveMessage
    {
        protected SceneItem owner;

        public abstract void Execute();

        protected DestroyModule(SceneItem owner)
        {
            this.owner = owner;
        }

        public void Destroy()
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
