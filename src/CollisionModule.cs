/*
 * Base for collision handlers: subclasses implement CollisionResponse for a touching SceneItem,
 * while the base keeps the owner, destroys incoming messages by default and forwards outgoing ones
 * to a receiver.
 */
namespace NinjaGuardian
{
    public abstract class CollisionModule : IReceiveMessage
    {
        protected SceneItem owner;

        protected CollisionModule(SceneItem owner)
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

        public abstract void CollisionResponse(SceneItem collider);

        public void SendMessage(Message message, IReceiveMessage address)
        {
            // With a null address the send does nothing and the message is left as it was.
            if (address != null)
            {
                address.ReceiveMessage(message);
            }
        }
    }
}
