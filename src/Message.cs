/*
 * Carries a message kind, its sender and an optional payload, all read-only from outside and set
 * only by the constructors or cleared by Destroy. Destroy marks the instance as DestroyedMessage
 * and drops its sender and payload references.
 */
namespace NinjaGuardian
{
	public class Message
	{
		MessageInfo messageInfo;
		IReceiveMessage sender;
		object messageParam;
		
		/// <summary>
		/// The two-argument form leaves MessageParam null.
		/// </summary>
		public Message(MessageInfo messageInfo, IReceiveMessage sender) : this(messageInfo, sender, null) { }
			
		public Message(MessageInfo messageInfo, IReceiveMessage sender, object messageParam)
		{
			this.messageInfo = messageInfo;
			this.sender = sender;
			this.messageParam = messageParam;
		}
		
		public void Destroy()
		{
			messageInfo = MessageInfo.DestroyedMessage;
			sender = null;
			messageParam = null;
		}
		
		public MessageInfo MessageInfo { get { return messageInfo; } }
		public IReceiveMessage Sender { get { return sender; } }
		public object MessageParam { get { return messageParam; } }
	}
}
