/*
 * Abstract base for an action a Timer runs through Execute; it keeps the owner and the timer, and
 * Destroy drops both references.
 */
namespace NinjaGuardian
{
    public abstract class TimerModule : IReceiveMessage
    {
        protected SceneItem owner;
        /// <summary>
        /// Kept so Execute can re-arm or change its own timer, as LightningSpawnTimer does with
        /// Reset.
        /// </summary>
        protected Timer timer;

        public abstract void Execute();

        protected TimerModule(SceneItem owner, Timer timer)
        {
            this.owner = owner;
            this.timer = timer;
        }

        public virtual void Destroy()
        {
            this.timer = null;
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
