/*
 * Runs a callback, with an optional state object, on a new background thread of its own and
 * returns that Thread so callers can join or inspect it.
 */
using System.Threading;

namespace utils
{
	public class SeparateThread
	{
		private SeparateThread() {
		}	
		private SeparateThread( WaitCallback calLBack, object state ){
			FState = state;
			FCalLBack = calLBack;
		}
		private void ExecuteThread(){
			// A null callback is allowed: the thread then starts and ends at once.
			if ( FCalLBack != null ){
				FCalLBack.Invoke( FState );
			}
		}
		private void Execute(){
			FThread = new Thread( new ThreadStart( ExecuteThread ) );
			// Background, so a still-running callback does not keep the process alive at exit.
			FThread.IsBackground = true;
			FThread.Start();
		}
		public static Thread QueueUserWorkItem( WaitCallback callBack ){
			return QueueUserWorkItem( callBack, null );
		}
		public static Thread QueueUserWorkItem( WaitCallback callBack, object state ){
			SeparateThread vResult = new SeparateThread( callBack, state );
			vResult.Execute();
			return vResult.FThread;
		}
		private WaitCallback FCalLBack;
		private object FState;
		private Thread FThread;
	}
}
