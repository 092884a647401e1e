using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using utils.net;
using utils.net.servers.tcp;
using Xunit;

namespace ProTrader.Tests.UtilsServices
{
	public class ReceiveTests
	{
		[Fact]
		public void ReceiveStreamTakesWhatThePeerSends()
		{
			TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
			peer.Start();
			ReceiveStream stream = new ReceiveStream("receive");
			ManualResetEvent lost = new ManualResetEvent(false);
			stream.ConnectionLost += delegate { lost.Set(); };
			stream.TextMode = true;
			try
			{
				Assert.True(stream.Connect("127.0.0.1", ((IPEndPoint)peer.LocalEndpoint).Port, Encoding.ASCII.GetBytes("hello")));
				using (TcpClient client = peer.AcceptTcpClient())
				{
					byte[] hello = new byte[5];
					client.GetStream().Read(hello, 0, 5);
					Assert.Equal("hello", Encoding.ASCII.GetString(hello));
					client.GetStream().Write(Encoding.UTF8.GetBytes("EURUSD 1.1"), 0, 10);
				}
				Assert.True(lost.WaitOne(5000));
				Assert.Equal("EURUSD 1.1", stream.GetData().ToString());
				Assert.True(SpinWait.SpinUntil(() => stream.State == ConnectState.Disconnected, 5000));
			}
			finally
			{
				stream.Dispose();
				peer.Stop();
			}
		}

		[Fact]
		public void ReseiveSessionTakesWhatTheClientSends()
		{
			int port = RequestServerTests.FreePort();
			SocketListener listener = new SocketListener(new IPEndPoint(IPAddress.Loopback, port));
			Assert.True(listener.Start());
			try
			{
				using (TcpClient client = new TcpClient("127.0.0.1", port))
				{
					client.GetStream().Write(Encoding.UTF8.GetBytes("order 42"), 0, 8);
				}
				ReseiveSession session = new ReseiveSession(listener.Accept());
				ManualResetEvent stopped = new ManualResetEvent(false);
				session.OnStopEvent += delegate { stopped.Set(); };
				session.TextMode = true;
				session.Start();
				Assert.True(stopped.WaitOne(5000));
				Assert.Equal("order 42", session.GetData().ToString());
			}
			finally
			{
				listener.Dispose();
			}
		}
	}
}
