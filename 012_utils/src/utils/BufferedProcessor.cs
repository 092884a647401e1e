/*
 * Runs one background thread that drains a locked queue and passes each item to OnProcess, which
 * by default raises the Process event. In packet mode the thread instead passes the whole backlog
 * as one list. Push adds items and signals a manual-reset event. The worker clears that event only
 * while it holds the same lock and finds the queue empty, and then waits on it. Enabled only
 * decides whether Push signals, so items pushed while disabled wait in the queue until a later
 * signal. Dispose sets a stop flag and signals, and the worker leaves its loop at its next check.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace utils
{
    public class BufferedProcessor : IBufferedProcessor, IDisposable
    {
        /// <summary>
        /// Waiter stores these values in state to show where the worker is. State reads them
        /// without a lock, so a reader sees a recent stage rather than a synchronized one.
        /// </summary>
        public const int TH_ENTERED_LOOP = 0;
        public const int TH_ENTERED_CRIT_SEC = 1;
        public const int TH_LEFT_CRIT_SEC = 2;
        public const int TH_ENTERED_PROC = 3;
        public const int TH_LEFT_PROC = 4;
        public const int TH_ENTERED_WAITER = 5;
        public const int TH_LEFT_WAITER = 6;
        public const int TH_LEFT_LOOP = 7;

        private ProcessEventDelegate proc = null;
        private bool enabled = true;
        private Queue<object> queue = new Queue<object>();
        private Thread thread;
        /// <summary>
        /// Stop flag: Dispose sets it and Waiter reads it under lock(this) at the top of each
        /// round.
        /// </summary>
        private bool condition;
        private ManualResetEvent resetEvent;
        private int state = -1;
        private bool packetProcessing = false;
        /// <summary>
        /// In packet mode every batch reuses this one list, which is cleared and refilled on the
        /// next round.
        /// </summary>
        private List<object> packetList = new List<object>();
        private long startProcessingTime = DateTime.UtcNow.Ticks;
        private long lastProcessingTime = DateTime.UtcNow.Ticks;
        private string name = "";

        public bool Enabled
        {
            set
            {
                lock (this)
                {
                    // Turning processing back on signals the worker so that items queued while
                    // disabled get handled. Turning it off only keeps later pushes from waking an
                    // idle worker.
                    enabled = value;
                    if (value == true)
                        PushEvent = false;
                }
            }
            get
            {
                lock (this)
                {
                    return enabled;
                }
            }
        }

        /// <summary>
        /// The enqueue and the signal happen under the lock the worker uses, so a wake-up cannot be
        /// lost between the worker's empty check and its wait. Returns the queue length including
        /// this item, e.g. 3 when two were already waiting.
        /// </summary>
        public virtual int Push(object what)
        {
            int count;
            lock (this)
            {
                queue.Enqueue(what);
                if (enabled)
                    PushEvent = false;
                count = queue.Count;
            }
            return count;
        }
        /// <summary>
        /// All items go in under one lock, so in packet mode the worker never sees only part of
        /// this list in a batch.
        /// </summary>
        public virtual int Push(List<object> list)
        {
            int i, count;
            lock (this)
            {
                for (i = 0; i < list.Count; i++)
                {
                    queue.Enqueue(list[i]);
                }
                if (enabled)
                    PushEvent = false;
                count = queue.Count;
            }
            return count;
        }

        protected virtual void OnProcess(object message)
        {
            if (proc != null)
            {
                proc(message);
            }
        }

        public event ProcessEventDelegate Process
        {
            add { proc += value; }
            remove { if (proc != null) proc -= value; }
        }

        private bool ContinueExecution
        {
            get
            {
                lock (this)
                {
                    return condition;
                }
            }
        }

        /// <summary>
        /// The meaning is inverted: true resets the event so the worker will block, and false sets
        /// it so a waiting worker wakes.
        /// </summary>
        private bool PushEvent
        {
            set
            {
                if (value == true)
                    resetEvent.Reset();
                else
                    resetEvent.Set();
            }
        }

        public int State
        {
            get
            {
                return state;
            }
        }

        public bool PacketProcessing
        {
            get
            {
                return packetProcessing;
            }
        }

        protected void GetTimeMonitoring(out long startProcessingTime, out long finishProcessingTime)
        {
            startProcessingTime = this.startProcessingTime;
            finishProcessingTime = this.lastProcessingTime;
        }

        private void Waiter()
        {
            Console.WriteLine(Properties.Resources.BufferedProcessor_Waiter_Started, System.Threading.Thread.CurrentThread.Name);
            state = TH_ENTERED_LOOP;
            while (true)
            {
                object message = null;
                state = TH_ENTERED_CRIT_SEC;
                lock (this)
                {
                    // The stop flag is checked before the queue, so items still queued when
                    // Dispose runs are never processed.
                    if (condition == true)
                        break;
                    if (queue.Count > 0)
                    {
                        if (packetProcessing)
                        {
                            packetList.Clear();
                            while (queue.Count > 0)
                            {
                                packetList.Add(queue.Dequeue());
                            }
                            message = packetList;
                        }
                        else
                        {
                            message = queue.Dequeue();
                        }
                    }
                    else
                        PushEvent = true;
                }
                state = TH_LEFT_CRIT_SEC;
                // The handler runs outside the lock so that a slow handler does not block Push
                // callers. A handler exception is traced and the loop goes on.
                if (message != null)
                {
                    state = TH_ENTERED_PROC;
                    try
                    {
                        startProcessingTime = DateTime.UtcNow.Ticks;
                        OnProcess(message);
                    }
                    catch (Exception e)
                    {
                        // inform the related parties
                        string n = Name != null ? Name : "";
                        System.Diagnostics.Trace.WriteLine(String.Format(Properties.Resources.BufferedProcessor_Waiter_Error, n, e.Message, e.StackTrace));
                    }
                    finally { lastProcessingTime = DateTime.UtcNow.Ticks; }
                    state = TH_LEFT_PROC;
                }
                else
                {
                    state = TH_ENTERED_WAITER;
                    // Blocks until Push, Enabled or Dispose sets the event. The reset happened
                    // inside the lock, so a push made just before this call leaves the event set
                    // and the wait returns at once.
                    resetEvent.WaitOne();
                    state = TH_LEFT_WAITER;
                }
            }
            state = TH_LEFT_LOOP;
            Console.WriteLine(Properties.Resources.BufferedProcessor_Waiter_Finished, System.Threading.Thread.CurrentThread.Name);
        }

        public int Count
        {
            get
            {
                lock (this)
                {
                    return queue.Count;
                }
            }
        }
        public void ClearBuffer()
        {
            lock (this)
            {
                queue.Clear();
            }
        }

        public Thread Thread
        {
            get
            {
                return thread;
            }
        }
        public string Name
        {
            get
            {
                return name;
            }
        }

        protected BufferedProcessor() : this(Properties.Resources.BufferedProcessor_BufferedProcessor_name) { }
        protected BufferedProcessor(bool packetProcessing) : this(Properties.Resources.BufferedProcessor_BufferedProcessor_name, packetProcessing) { }
        public BufferedProcessor(string threadName)
        {
            packetProcessing = false;
            resetEvent = new ManualResetEvent(false);
            thread = new Thread(new ThreadStart(Waiter));
            thread.Name = threadName;
            thread.IsBackground = true;
            condition = false;
            name = thread.Name;
            // The worker starts before any derived constructor body runs, but it calls OnProcess
            // only after something has been pushed.
            thread.Start();
        }
        public BufferedProcessor(string threadName, bool packetProcessing)
        {
            this.packetProcessing = packetProcessing;
            resetEvent = new ManualResetEvent(false);
            thread = new Thread(new ThreadStart(Waiter));
            thread.Name = threadName;
            thread.IsBackground = true;
            condition = false;
            name = thread.Name;
            thread.Start();
        }

        /// <summary>
        /// Does not wait for the thread: a message already taken still finishes, and then the
        /// worker exits on its next round.
        /// </summary>
        public virtual void Dispose()
        {
            lock (this)
            {
                condition = true;
                PushEvent = false;
            }
        }
    }
}
