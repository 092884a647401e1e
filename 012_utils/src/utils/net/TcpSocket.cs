using System.Net.Sockets;

namespace utils.net
{
	/// <summary>
	/// TCP socket of a ReceiveStream (Socket has every member of ISocket).
	/// </summary>
	public class TcpSocket : Socket, ISocket
	{
		public TcpSocket() : base(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
		{
		}
	}
}
