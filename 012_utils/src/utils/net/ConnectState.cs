namespace utils.net
{
	public enum ConnectState
	{
		Disconnected,
		Connecting,
		Connected,
		Disconnecting
	}

	public delegate void ConnectionLostDelegate();
}
