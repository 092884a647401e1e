using System;
using System.Collections;

namespace utils
{
    /// <summary>
    /// Hashtable whose members can be used from several threads; Values is a copy.
    /// </summary>
    public class SynchronizedHashtable
    {
        private Hashtable table;

        public SynchronizedHashtable(bool synchronized)
        {
            table = synchronized ? Hashtable.Synchronized(new Hashtable()) : new Hashtable();
        }

        public object this[object key]
        {
            get { return table[key]; }
            set { table[key] = value; }
        }

        public object[] Values
        {
            get
            {
                lock (table.SyncRoot)
                {
                    object[] values = new object[table.Count];
                    table.Values.CopyTo(values, 0);
                    return values;
                }
            }
        }

        public int Count
        {
            get { return table.Count; }
        }

        public void Add(object key, object value)
        {
            table.Add(key, value);
        }

        public void Remove(object key)
        {
            table.Remove(key);
        }

        public bool ContainsKey(object key)
        {
            return table.ContainsKey(key);
        }

        public void Clear()
        {
            table.Clear();
        }
    }
}
