/*
 * A locked first-in first-out queue of strings that ignores null and any string already waiting,
 * using a dictionary of the queued strings for the membership test. A string can be enqueued again
 * once it has been dequeued.
 */
using System.Collections.Generic;

namespace guicore.controls.element
{
    public class HashedQueue
    {
        private Queue<string> queue= new Queue<string>();
        private Dictionary<string, string> hash= new Dictionary<string, string>();

        internal  void EnqueueUnique(string str)
        {
            lock (this)
            {
                if ((str != null) && (!hash.ContainsKey(str)))
                {
                    hash.Add(str, str);
                    queue.Enqueue(str);
                }
            }
        }

        internal string Dequeue()
        {
            string str;
            lock (this)
            {
                // Queue<T>.Dequeue throws InvalidOperationException when the queue is empty, and
                // the hash is then left unchanged.
                str = queue.Dequeue();
                hash.Remove(str);
            }
            return str;
        }

        public void Clear()
        {
            lock (this)
            {
                hash.Clear();
                queue.Clear();
            }
        }

        public int Count
        {
            get
            {
                int count;
                lock (this)
                {
                    count= queue.Count;
                }
                return count;
            }
        }

        public string[] Values
        {
            get
            {
                string[] str;
                lock (this)
                {
                    // Returns a copy in dequeue order, so callers can iterate it without holding
                    // the lock.
                    str= queue.ToArray();
                }
                return str;
            }
        }	
    }
}
