/*
 * Wraps a client Socket as an IRequest, passing Send and Receive straight through. Close shuts
 * down both directions before closing the socket. DenyOfService and SwitchedOff do nothing, and
 * every member is virtual for subclasses to override.
 */
using System.Net.Sockets;

namespace utils.net.servers.tcp
{
    public class SocketRequest : IRequest
    {
        private Socket clientSocket;

        public virtual int Send(byte[] buffer)
        {
            return clientSocket.Send(buffer);
        }

        public virtual int Receive(byte[] buffer)
        {
            return clientSocket.Receive(buffer, SocketFlags.None);
        }

        public virtual void Close()
        {
            clientSocket.Shutdown(SocketShutdown.Both);
            clientSocket.Close();
        }

        public virtual void DenyOfService()
        {
        }

        public virtual void SwitchedOff()
        {
        }

        internal SocketRequest(Socket clientSocket)
        {
            this.clientSocket = clientSocket;
        }
    }
}
