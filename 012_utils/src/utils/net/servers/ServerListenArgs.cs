using System;

namespace utils.net.servers
{
	/// <summary>
	/// A request handed to the Process handlers of a RequestServer.
	/// </summary>
	public class ServerListenArgs : EventArgs
	{
		private IRequest request;
		private bool closeAfterProcess = true;

		public ServerListenArgs(IRequest request)
		{
			this.request = request;
		}

		public IRequest Request
		{
			get { return request; }
		}

		/// <summary>
		/// True (default) if the server closes the request when the handlers return.
		/// </summary>
		public bool CloseAfterProcess
		{
			get { return closeAfterProcess; }
			set { closeAfterProcess = value; }
		}
	}
}
