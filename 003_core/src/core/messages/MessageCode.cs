namespace core.messages
{
	/// <summary>
	/// Codes of the messages that name their code by kind (the values of Message.CODE_*).
	/// </summary>
	public enum MessageCode
	{
		UserStatusMessage = Message.CODE_USERSTATUS,
		ClosePositionMessage = Message.CODE_CLOSEPOSITION,
		RemoveOrderMessage = Message.CODE_REMOVEORDER
	}
}
