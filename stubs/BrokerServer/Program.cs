// Stand-in for the JALMENEX broker's trading server (the real one can't be had): the console program.
// Usage: mono BrokerServer.exe <port> [data file]   (listens on 127.0.0.1; the data file defaults to broker.dat beside it)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BrokerServer
{
	internal static class Program
	{
		private static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: BrokerServer <port> [data file]");
				return 2;
			}
			string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "broker.dat");
			Broker broker = new Broker();
			int historyHours, tickMs;
			Load(broker, file, out historyHours, out tickMs);
			broker.Start(historyHours, tickMs);

			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("BrokerServer listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + " (" + file + "); type quit to stop");
			Thread console = new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null)
					if (line.Trim() == "quit")
					{
						broker.EndSessions();
						Environment.Exit(0);
					}
			});
			console.IsBackground = true;
			console.Start();
			while (true)
			{
				Session session = new Session(broker, listener.AcceptTcpClient());
				Thread thread = new Thread(session.Run);
				thread.IsBackground = true;
				thread.Start();
			}
		}

		/// <summary>Reads the data file: one record per line, fields split by '|', '#' starts a comment.</summary>
		internal static void Load(Broker broker, string file, out int historyHours, out int tickMs)
		{
			historyHours = 48;
			tickMs = 1000;
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				string[] f = line.Split('|');
				switch (f[0])
				{
					case "settings":
						historyHours = Wire.Int(f[1]);
						tickMs = Wire.Int(f[2]);
						break;
					case "type":
						broker.Types.Add(new InstrumentType { Id = Wire.Int(f[1]), SuperId = Wire.Int(f[2]), Name = f[3], SortId = Wire.Int(f[4]) });
						break;
					case "instrument":
						broker.Instruments[f[1]] = new Instrument { Name = f[1], Description = f[2], TypeId = Wire.Int(f[3]), Exp1 = f[4], Exp2 = f[5],
							LotSize = Wire.Int(f[6]), PointSize = Wire.Num(f[7]), Precision = Wire.Int(f[8]), Bid = Wire.Num(f[9]), Spread = Wire.Num(f[10]) };
						break;
					case "account":
						broker.Accounts[f[1]] = new Account { Id = f[1], Login = f[2], Password = f[3], Currency = f[4], Balance = Wire.Num(f[5]), Leverage = Wire.Int(f[6]) };
						break;
					case "news":
						broker.News.Add(new NewsItem { Id = f[1], Time = Wire.Time(f[2] + ":00.000"), Source = f[3], Headline = f[4], Content = f[5], Link = f.Length > 6 ? f[6] : "" });
						break;
					default:
						throw new InvalidDataException(file + ": unknown record " + f[0]);
				}
			}
		}
	}
}
