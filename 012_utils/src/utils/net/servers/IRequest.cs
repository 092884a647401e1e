namespace utils.net.servers
{
	/// <summary>
	/// One accepted client request of a RequestServer.
	/// </summary>
	public interface IRequest
	{
		int Send(byte[] buffer);
		int Receive(byte[] buffer);
		void Close();
		/// <summary>
		/// The server queue is full: the request is refused.
		/// </summary>
		void DenyOfService();
		/// <summary>
		/// The server is switched off.
		/// </summary>
		void SwitchedOff();
	}
}
