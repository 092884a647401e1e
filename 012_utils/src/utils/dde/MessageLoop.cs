using System;
using System.Threading;
using System.Windows.Forms;

namespace utils.dde
{
	/// <summary>
	/// A thread with a window message loop; the invoked methods run on it in order
	/// (DDEML calls and callbacks belong to the thread that initialized it).
	/// </summary>
	public class MessageLoop : IDisposable
	{
		private Thread thread;
		private Control control;
		private ManualResetEvent started = new ManualResetEvent(false);

		public MessageLoop(string name)
		{
			thread = new Thread(new ThreadStart(Run));
			thread.Name = name;
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			started.WaitOne();
		}

		private void Run()
		{
			control = new Control();
			control.CreateControl();
			started.Set();
			Application.Run();
			control.Dispose();
		}

		/// <summary>
		/// Queues the method to the loop thread.
		/// </summary>
		public void Invoke(Delegate method, object[] args)
		{
			control.BeginInvoke(method, args);
		}

		/// <summary>
		/// Ends the loop once the queued methods have run.
		/// </summary>
		public void Dispose()
		{
			control.BeginInvoke(new MethodInvoker(Application.ExitThread));
		}
	}
}
