// Stand-in for the maker's update server (the real one can't be had): serves the files of one folder over HTTP
// on 127.0.0.1, so the updater plug-in (011) can fetch its update description, the release notes and the update file.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace UpdateServer
{
	public class UpdateServer
	{
		private HttpListener listener;
		private Thread thread;
		private string folder;

		/// <summary>
		/// Starts serving the files of the folder at http://127.0.0.1:port/.
		/// </summary>
		public UpdateServer(int port, string folder)
		{
			this.folder = Path.GetFullPath(folder);
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			thread = new Thread(Serve);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		private void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return; // stopped
				}
				try
				{
					Answer(context);
				}
				catch (Exception ex)
				{
					Console.WriteLine("{0} {1}: {2}", context.Request.HttpMethod, context.Request.Url, ex.Message);
				}
			}
		}

		private void Answer(HttpListenerContext context)
		{
			HttpListenerResponse response = context.Response;
			string name = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
			string path = Path.GetFullPath(Path.Combine(folder, name));
			if (context.Request.HttpMethod != "GET" || !path.StartsWith(folder + Path.DirectorySeparatorChar) || !File.Exists(path))
			{
				response.StatusCode = 404;
				response.Close();
				Console.WriteLine("GET /{0}: 404", name);
				return;
			}
			byte[] data = File.ReadAllBytes(path);
			response.ContentType = name.EndsWith(".xml") ? "text/xml" : "application/octet-stream";
			response.ContentLength64 = data.Length;
			response.OutputStream.Write(data, 0, data.Length);
			response.Close();
			Console.WriteLine("GET /{0}: {1} bytes", name, data.Length);
		}

		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.WriteLine("usage: mono UpdateServer.exe <port> <folder>");
				return 1;
			}
			UpdateServer server = new UpdateServer(int.Parse(args[0]), args[1]);
			Console.WriteLine("serving {0} on http://127.0.0.1:{1}/ (Ctrl+C stops)", server.folder, args[0]);
			server.thread.Join();
			return 0;
		}
	}
}
