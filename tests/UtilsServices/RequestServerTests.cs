using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using utils.net.servers;
using utils.net.servers.http;
using utils.net.servers.tcp;
using Xunit;

namespace ProTrader.Tests.UtilsServices
{
	public class RequestServerTests
	{
		internal static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>
		/// The server's handler: answers "echo: " and what the request sent.
		/// </summary>
		private static RequestServer EchoServer()
		{
			RequestServer server = new RequestServer("echo");
			server.Process += delegate(object message)
			{
				IRequest request = ((ServerListenArgs)message).Request;
				byte[] buffer = new byte[256];
				int count = request.Receive(buffer);
				request.Send(Encoding.ASCII.GetBytes("echo: " + Encoding.ASCII.GetString(buffer, 0, count)));
			};
			return server;
		}

		[Fact]
		public void TcpRequestIsServed()
		{
			int port = FreePort();
			RequestServer server = EchoServer();
			try
			{
				Assert.True(server.StartServer(new SocketListener(new IPEndPoint(IPAddress.Loopback, port))));
				using (TcpClient client = new TcpClient("127.0.0.1", port))
				{
					NetworkStream stream = client.GetStream();
					stream.Write(Encoding.ASCII.GetBytes("ping"), 0, 4);
					Assert.Equal("echo: ping", new StreamReader(stream, Encoding.ASCII).ReadToEnd());
				}
			}
			finally
			{
				server.Dispose();
			}
		}

		[Fact]
		public void HttpRequestIsServed()
		{
			string prefix = "http://127.0.0.1:" + FreePort() + "/";
			RequestServer server = EchoServer();
			try
			{
				Assert.True(server.StartServer(new HTTPListener(prefix)));
				using (WebClient client = new WebClient())
				{
					Assert.Equal("echo: ping", client.UploadString(prefix + "quote", "ping"));
				}
			}
			finally
			{
				server.Dispose();
			}
		}
	}
}
