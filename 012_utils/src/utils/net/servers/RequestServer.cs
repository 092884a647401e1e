using System.Threading;
using utils;

namespace utils.net.servers
{
	/// <summary>
	/// Represents a multi-threaded TCP server.
	/// </summary>
	public class RequestServer: BufferedProcessor
	{
		/// <summary>
		/// Occurs before starting the server.
		/// </summary>
		public event System.EventHandler StartEvent;
		/// <summary>
		/// Arises when <see cref="StartEvent"/> will be activated.
		/// </summary>
		/// <param name="e"> The system arguments. </param>
		protected virtual void OnStart(System.EventArgs e)
		{
			if(StartEvent != null)
				StartEvent(this, e);
		}
		/// <summary>
		/// Occurs after stopping the server.
		/// </summary>
		public event System.EventHandler StopEvent;
		/// <summary>
		/// Arises when <see cref="StopEvent"/> will be activated.
		/// </summary>
		/// <param name="e"> The system arguments. </param>
		protected virtual void OnStop(System.EventArgs e)
		{
			if(StopEvent != null)
				StopEvent(this, e);
		}

		/// <summary>
		/// Overrides <see cref="AsyncProcessor.OnProcess"/> is for close connection if CloseAfterProcess set.
		/// </summary>
		/// <param name="message"> Handled <see cref="IRequest"/>. </param>
		protected override void OnProcess(object message)
		{
			IRequest request = (IRequest)message;
			ServerListenArgs args = new ServerListenArgs(request);
			// Handlers receive the ServerListenArgs wrapper, not the request, and may set
			// CloseAfterProcess.
			base.OnProcess(args);
			if(args.CloseAfterProcess)
				request.Close();
		}

		private int maxQueueCount = 1000;
		/// <summary>
		/// Get or set max count of waiting requests in server queue.
		/// </summary>
		public int MaxQueueCount
		{set{maxQueueCount = value;}get{return maxQueueCount;} }

		/// <summary>
		/// Create TCP server with name.
		/// </summary>
		/// <param name="name"> The name of server. </param>
		public RequestServer(string name):base(name)
		{name_ = name;}

		/// <summary>
		/// Incoming connections listen.
		/// </summary>
		private void ClientsListen()
		{
			try
			{
				IRequest request = null;
				do
				{
					// The loop ends when Accept returns null or throws. Either way the finally
					// block raises StopEvent on this listener thread.
					request = listener.Accept();
					// When Count has reached maxQueueCount, the request is refused and closed
					// instead of queued.
					if(Count < maxQueueCount) // If the sending queue is not filled.
						this.Push(request);
					else // Else the sending queue is filled.
					{
						request.DenyOfService();
						request.Close();
					}
				} while(request != null);
			}
			catch(System.Exception exc)
			{}
			finally{OnStop(System.EventArgs.Empty);}
		}

        /// <summary>
        /// Tests if the server has been started.
        /// </summary>
		public bool Started
		{ get{return listener != null;} }

		/// <summary>
		/// Starts the server.
		/// </summary>
		/// <returns> True if server has been started, else false. </returns>
		public bool StartServer(IListener listener)
		{
			// Any running listener is stopped and disposed first, so passing null just stops the
			// server.
			if(this.listener != null)
			{
				if(listenerThread != null)
					listenerThread.Abort();
				listenerThread = null;
				this.listener.Dispose();
			}
			this.listener = listener;

			bool res = false;
			if(this.listener != null)
			{
				res = this.listener.Start();
				if(res)
				{
					listenerThread = new Thread(new ThreadStart(ClientsListen));
					listenerThread.Name = name_;
					// Background thread, so it does not keep the process alive.
					listenerThread.IsBackground = true;
					listenerThread.Start();
				}
				else
				{
					// Reset on a failed Start so Started reports false.
					this.listener = null;
					this.listenerThread = null;
				}
			}
			
			return res;
		}

		/// <summary>
		/// Stops the server.
		/// </summary>
		public void StopServer()
		{
			StartServer(null);
		}
		/// <summary>
		/// Stop and destroy server.
		/// </summary>
		public override void Dispose()
		{
			// Stops listening before the base class is disposed.
			StopServer();
			base.Dispose();
		}

		private string name_;
		/// <summary> thread to handle incoming connects </summary>
		private Thread listenerThread;
		/// <summary> listener to handle incoming connects </summary>
		private IListener listener = null;
	}
}
