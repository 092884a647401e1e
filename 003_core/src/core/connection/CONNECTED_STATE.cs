using App.Settings;

namespace core.connection
{
	/// <summary>
	/// The states a Connection reports in Connected, and that a provider's PingMessage.Status carries.
	/// </summary>
	public static class CONNECTED_STATE
	{
		public static readonly string CONNECTED = StringTable.DecodeString032();
		public static readonly string DISCONNECTED = StringTable.DecodeString005();
		public static readonly string CONNECTION_LOST = StringTable.DecodeString139();
		public static readonly string CONNECTING = StringTable.DecodeString140();
	}
}
