namespace core.messages
{
	/// Класс сообщения, отменяющий ордер.
	public class RemoveOrderMessage: Message
	{

		/// Идентификатор удаляемого ордера.
		public string OrderId = "";

		/// Код сообщения (всегда для данного класса).
		public override int Code
		{
			get
			{
				// This fixed code identifies the message type.
				return (int) MessageCode.RemoveOrderMessage;
			}
		}
	}
}
