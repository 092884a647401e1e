/*
 * Wraps HttpListener as an IListener: the constructor registers one prefix, Start begins
 * listening, Accept blocks for each next request, and Dispose stops it.
 */
using System;
using System.Net;

namespace utils.net.servers.http
{
	public class HTTPListener : IListener, IDisposable
	{
		public HTTPListener(string httpPrefixe)
		{
			m_objHTTPListener = new HttpListener();
			m_objHTTPListener.Prefixes.Add(httpPrefixe);
		}

		#region IListener Members

		public bool Start()
		{
			try{
				m_objHTTPListener.Start();
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Any exception from GetContext, such as after Dispose stops the listener, yields null, so
		/// callers must check for null.
		/// </summary>
		public IRequest Accept()
		{
			try{
				return new HTTPRequest(m_objHTTPListener.GetContext());
			}
			catch(Exception)
			{
				return null;
			}
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			m_objHTTPListener.Stop();
		}

		#endregion

		private HttpListener m_objHTTPListener;
	}
}
