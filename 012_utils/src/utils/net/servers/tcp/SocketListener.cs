using System;
using System.Net;
using System.Net.Sockets;

namespace utils.net.servers.tcp
{
    /// <summary>
    /// TCP listener of a RequestServer: each accepted connection is a SocketRequest.
    /// </summary>
    public class SocketListener : IListener
    {
        private IPEndPoint endPoint;
        private Socket listenSocket;

        public SocketListener(IPEndPoint endPoint)
        {
            this.endPoint = endPoint;
        }

        public bool Start()
        {
            try
            {
                listenSocket = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                listenSocket.Bind(endPoint);
                listenSocket.Listen(100);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public IRequest Accept()
        {
            try
            {
                return new SocketRequest(listenSocket.Accept());
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Dispose()
        {
            listenSocket.Close();
        }
    }
}
