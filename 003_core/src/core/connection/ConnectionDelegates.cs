using core.messages;

namespace core.connection
{
	/// <summary>
	/// A message (or quote) has come from the connection named vendorName.
	/// </summary>
	public delegate void NewMessageDelegate(string vendorName, Message msg);

	/// <summary>
	/// A stream has sent or received a message (for the counters).
	/// </summary>
	public delegate void MessageSndRcvDelegate(ISingleStream sender, MessageType messageType);

	/// <summary>
	/// Raised before and after a connection connects.
	/// </summary>
	public delegate void ConnectionResultDelegate(Connection connection);

	/// <summary>
	/// Direction of a message on a stream.
	/// </summary>
	public enum MessageType
	{
		Input,
		Output
	}
}
