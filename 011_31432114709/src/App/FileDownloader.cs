using System;
using System.IO;
using System.Net;
namespace App
{
	/// <summary>
	/// Fetches one file over HTTP, into memory or into a file, reporting its progress; run on a thread of its own by PluginHost.
	/// </summary>
	class FileDownloader
	{
		private string url;
		private string fileName;
		private byte[] data;
		private volatile bool cancelled;
		internal event DownloadProgressHandler ProgressChanged;
		/// <param name="url">Address of the file.</param>
		/// <param name="fileName">File to save it to; null keeps it in memory (see Data).</param>
		internal FileDownloader(string url, string fileName)
		{
			this.url = url;
			this.fileName = fileName;
		}
		internal byte[] Data
		{
			get
			{
				return data;
			}
		}
		internal string FileName
		{
			get
			{
				return fileName;
			}
		}
		internal bool Cancelled
		{
			get
			{
				return cancelled;
			}
		}
		internal void Cancel()
		{
			cancelled = true;
		}
		/// <summary>
		/// Fetches the file; throws the failure. A cancelled download stops and leaves no file.
		/// </summary>
		internal void Download()
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			using (Stream input = response.GetResponseStream())
			{
				int total = (int)response.ContentLength;
				Stream output = fileName != null ? (Stream)new FileStream(fileName, FileMode.Create, FileAccess.Write) : new MemoryStream();
				try
				{
					byte[] buffer = new byte[8192];
					int loaded = 0;
					int count;
					while (!cancelled && (count = input.Read(buffer, 0, buffer.Length)) > 0)
					{
						output.Write(buffer, 0, count);
						loaded += count;
						if (ProgressChanged != null)
						{
							ProgressChanged(loaded, total);
						}
					}
					if (output is MemoryStream)
					{
						data = ((MemoryStream)output).ToArray();
					}
				}
				finally
				{
					output.Close();
					if (cancelled && fileName != null)
					{
						File.Delete(fileName);
					}
				}
			}
		}
	}
}
