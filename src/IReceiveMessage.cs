namespace NinjaGuardian
{
	/// <summary>
	/// Anything that messages can be sent to.
	/// </summary>
	public interface IReceiveMessage
	{
		/// <summary>
		/// Called with each message sent to this receiver.
		/// </summary>
		void ReceiveMessage(Message message);
	}
}
