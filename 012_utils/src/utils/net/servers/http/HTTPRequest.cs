using System;
using System.Net;

namespace utils.net.servers.http
{
	/// <summary>
	/// One HTTP request accepted by HTTPListener.
	/// </summary>
	public class HTTPRequest : IRequest
	{
		public HTTPRequest(HttpListenerContext context)
		{
			m_objContext = context;
		}

		#region IRequest Members

		public int Send(byte[] buffer)
		{
			m_objContext.Response.OutputStream.Write(buffer, 0, buffer.Length);
			return buffer.Length;
		}

		public int Receive(byte[] buffer)
		{
			return m_objContext.Request.InputStream.Read(buffer, 0, buffer.Length);
		}

		public void Close()
		{
			m_objContext.Response.Close();
		}

		public void DenyOfService()
		{
			m_objContext.Response.StatusCode = (int)HttpStatusCode.ServiceUnavailable;
		}

		public void SwitchedOff()
		{
			m_objContext.Response.StatusCode = (int)HttpStatusCode.ServiceUnavailable;
		}

		#endregion

		private HttpListenerContext m_objContext;
	}
}
