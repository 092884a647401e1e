using System.Net;
using System.Net.Sockets;

namespace utils.net
{
	/// <summary>
	/// The socket a ReceiveStream reads from.
	/// </summary>
	public interface ISocket
	{
		int Send(byte[] buffer);
		int Receive(byte[] buffer);
		void Connect(EndPoint remoteEP);
		void Shutdown(SocketShutdown how);
		void Close();
	}
}
