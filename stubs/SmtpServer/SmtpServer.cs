// Stand-in for the SMTP server the terminal settings name (SMTP server / port), which can't be had: it accepts
// SMTP on 127.0.0.1 and writes each message it receives to a folder, one .eml file each, so the alerts' e-mail
// action (through utils.Mailer) can be tried and tested.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpServer
{
	public class SmtpServer
	{
		private TcpListener listener;
		private Thread thread;
		private string folder;
		private int count;

		/// <summary>
		/// Starts listening on 127.0.0.1:port (0 = any free port, see Port) and writing the messages into the folder.
		/// </summary>
		public SmtpServer(int port, string folder)
		{
			this.folder = Path.GetFullPath(folder);
			Directory.CreateDirectory(this.folder);
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			thread = new Thread(Listen);
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// The port it listens on.
		/// </summary>
		public int Port
		{
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		public void Stop()
		{
			listener.Stop();
		}

		private void Listen()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return; // stopped
				}
				Thread session = new Thread(Session);
				session.IsBackground = true;
				session.Start(client);
			}
		}

		/// <summary>
		/// One SMTP session: HELO/EHLO, MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT.
		/// </summary>
		private void Session(object state)
		{
			using (TcpClient client = (TcpClient)state)
			{
				try
				{
					NetworkStream stream = client.GetStream();
					StreamReader reader = new StreamReader(stream, Encoding.ASCII);
					StreamWriter writer = new StreamWriter(stream, Encoding.ASCII);
					writer.NewLine = "\r\n";
					writer.AutoFlush = true;
					writer.WriteLine("220 127.0.0.1 SMTP stand-in ready");
					string from = null;
					List<string> to = new List<string>();
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						string command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
						if (command == "HELO" || command == "EHLO")
						{
							writer.WriteLine("250 127.0.0.1");
						}
						else if (command == "MAIL")
						{
							from = Address(line);
							to.Clear();
							writer.WriteLine("250 OK");
						}
						else if (command == "RCPT")
						{
							if (from == null)
							{
								writer.WriteLine("503 MAIL first");
								continue;
							}
							to.Add(Address(line));
							writer.WriteLine("250 OK");
						}
						else if (command == "DATA")
						{
							if (to.Count == 0)
							{
								writer.WriteLine("503 RCPT first");
								continue;
							}
							writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
							StringBuilder data = new StringBuilder();
							while ((line = reader.ReadLine()) != null && line != ".")
							{
								data.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
							}
							string file = Save(from, to, data.ToString());
							Console.WriteLine("{0}: from {1} to {2}", file, from, string.Join(", ", to.ToArray()));
							writer.WriteLine("250 OK queued as " + Path.GetFileNameWithoutExtension(file));
							from = null;
							to.Clear();
						}
						else if (command == "RSET")
						{
							from = null;
							to.Clear();
							writer.WriteLine("250 OK");
						}
						else if (command == "NOOP")
						{
							writer.WriteLine("250 OK");
						}
						else if (command == "QUIT")
						{
							writer.WriteLine("221 Bye");
							return;
						}
						else
						{
							writer.WriteLine("502 Command not implemented");
						}
					}
				}
				catch (IOException)
				{
					// the client went away
				}
			}
		}

		/// <summary>
		/// The address of a MAIL FROM:&lt;a&gt; or RCPT TO:&lt;a&gt; line.
		/// </summary>
		private static string Address(string line)
		{
			int start = line.IndexOf('<');
			int end = line.IndexOf('>', start + 1);
			if (start >= 0 && end > start)
			{
				return line.Substring(start + 1, end - start - 1);
			}
			int colon = line.IndexOf(':');
			return colon >= 0 ? line.Substring(colon + 1).Trim() : "";
		}

		/// <summary>
		/// Writes one message: the envelope (X-Envelope-From / X-Envelope-To) and the data as received.
		/// </summary>
		private string Save(string from, List<string> to, string data)
		{
			int number = Interlocked.Increment(ref count);
			string file = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + number + ".eml");
			string text = "X-Envelope-From: " + from + "\r\nX-Envelope-To: " + string.Join(", ", to.ToArray()) + "\r\n" + data;
			File.WriteAllText(file + ".tmp", text, new UTF8Encoding(false));
			File.Move(file + ".tmp", file);
			return file;
		}

		public static int Main(string[] args)
		{
			int port;
			if (args.Length != 2 || !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: mono SmtpServer.exe <port> <folder>");
				return 1;
			}
			SmtpServer server = new SmtpServer(port, args[1]);
			Console.WriteLine("SMTP stand-in on 127.0.0.1:{0}, messages to {1}", server.Port, server.folder);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
