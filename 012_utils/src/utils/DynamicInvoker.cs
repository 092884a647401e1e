using System;
using System.Windows.Forms;
using System.Collections.Generic;using System.Runtime.CompilerServices;

namespace utils
{
	/// <summary>
	/// Dynamic Invoker - is the thread invoker.
	/// It creates a queue of the methods or delegates, 
	/// that should calls after some time if such methods were not called.
	/// </summary>
	public class DynamicInvoker:IDisposable
	{
		private List<Invocation.DelegateInvoker> invokeQueue = new List<Invocation.DelegateInvoker>();

		private int timeDivider;
		private int invokeCount;

		private int maxQueueLength = 1000;

		/// <summary>
		/// Если это свойство истинно, то при срабатывании таймера вызывается только последний
		/// добавленный в очередь метод, а длина очереди не ограничивается.
		/// </summary>
		private bool ignorePrevious;
		/// <summary>
		/// Добавляет метод в очередь вызова
		/// </summary>
		/// <param name="method">Вызываемый метод</param>
		/// <param name="args">Аргументы метода</param>
        /// <returns>Истина - если метод успешно запланирован к вызову, иначе - ложь</returns>
		public bool Invoke(Delegate method, object[] args)
		{
			lock (this)
			{
				if (maxQueueLength != -1)
				{
					if (!ignorePrevious && invokeQueue.Count >= maxQueueLength)
					{
						return false;
					}
				}
				
				invokeQueue.Add(new Invocation.DelegateInvoker(method, args));
				return true;
			}
		}

		private Invocation.DelegateInvoker[] GetMethodInvokes()
		{
			lock (this)
			{
				Invocation.DelegateInvoker[] arr = null;
				if (invokeQueue.Count > 0)
				{
					if (ignorePrevious)
					{
						arr = new Invocation.DelegateInvoker[1];
						arr[0] = invokeQueue[invokeQueue.Count - 1];
                    }
					else
					{
						arr = invokeQueue.ToArray();
					}
					invokeQueue.Clear();
				}

				return arr;
			}
		}
		
		/// <summary>
		/// Maximum methods queue length. If -1 is set then there are no length restrictions. 
		/// Default is 1000 methods.
		/// </summary>
		public int MaxInvokeQueueLength 
		{
			set
			{
				lock (this)
					this.maxQueueLength = value;
			}
			get	
			{
				lock (this)
					return 	maxQueueLength;
			}
		}
		/// <summary>
		/// Timer ticks divider: queued methods are called on every n-th timer tick.
		/// </summary>
		public int InvokeTimeDivider 
		{
			get
			{
				lock (this)
					return timeDivider;
			}
			set
			{
				lock (this)
					timeDivider = value;
			}
		}

		private bool needCallMethods()
		{
			lock(this)
				return (invokeCount++) % timeDivider == 0;
		}

        public bool IgnorePreviuos
		{
			get
			{
				lock (this)
					return ignorePrevious;
			}
			set
			{
				lock (this)
					ignorePrevious = value;
			}
		}

		/// <summary>
		/// Opens dynamic invoker - timer creates with 100 ms period.
		/// </summary>
		public DynamicInvoker(int invokeTimeDivider, int maxQueueLength, bool ignorePrevious)
		{
			this.timeDivider = invokeTimeDivider;
			this.maxQueueLength = maxQueueLength;
			this.ignorePrevious = ignorePrevious;
			this._timer = new Timer();
			_timer.Interval = 100;
			_timer.Enabled = true;
			_timer.Tick+= new EventHandler(doEventTick);
		}
		/// <summary>
		/// Timer ticks divider named by level.
		/// </summary>
		public enum Levels
		{
			Project = 1
		}
		/// <summary>
		/// Timer ticks divider named by the reaction to errors.
		/// </summary>
		public enum ExceptionHandlingAction
		{
			Notify = 1
		}
		/// <summary>
		/// Maximum methods queue length named by state; Undefined is -1, no length restriction.
		/// </summary>
		public enum UiObjectState
		{
			Undefined = -1
		}
		/// <summary>
		/// Opens dynamic invoker - timer creates with 100 ms period.
		/// </summary>
		public DynamicInvoker(Levels invokeTimeDivider, int maxQueueLength, bool ignorePrevious)
			: this((int)invokeTimeDivider, maxQueueLength, ignorePrevious)
		{
		}
		/// <summary>
		/// Opens dynamic invoker - timer creates with 100 ms period.
		/// </summary>
		public DynamicInvoker(ExceptionHandlingAction invokeTimeDivider, UiObjectState maxQueueLength, bool ignorePrevious)
			: this((int)invokeTimeDivider, (int)maxQueueLength, ignorePrevious)
		{
		}
		/// <summary>
		/// Opens dynamic invoker - timer creates with timerIntervalMs period.
		/// </summary>
		public DynamicInvoker(int invokeTimeDivider, int maxQueueLength, bool ignorePrevious, int timerIntervalMs)
		{
			this.timeDivider = invokeTimeDivider;
			this.maxQueueLength = maxQueueLength;
			this.ignorePrevious = ignorePrevious;
			this._timer = new Timer();
			_timer.Interval = timerIntervalMs;
			_timer.Enabled = true;
			_timer.Tick+= new EventHandler(doEventTick);
		}

        public void Dispose()
        {
            this._timer.Enabled = false;
            this._timer.Stop();
            this._timer.Dispose();
        }

		private Timer _timer;
		private bool busy = false;
		private void doEventTick(object sender, EventArgs e)
		{
			if (!busy)
			{
				if (needCallMethods())
				{
					busy = true;
					try
					{
					Invocation.DelegateInvoker[] invokes = GetMethodInvokes();
                    if (invokes != null && invokes.Length > 0)
						foreach (Invocation.DelegateInvoker invoke in invokes)
							invoke.Invoke();
					}
					finally
					{
				
					busy = false;
					}

				}
			}
			if (Tick != null) Tick(this, e);			
		}

		public event System.EventHandler Tick;
	}

	
	
}
