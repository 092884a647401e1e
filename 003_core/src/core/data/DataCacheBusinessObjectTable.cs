/*
 * Wraps a dictionary from arbitrary keys to DataCacheBusinessObject values behind a
 * ReaderWriterLock, so lookups may run concurrently while writes through the indexer and Clear run
 * alone. Every method releases its lock in a finally block. Values and Pairs hand out array copies
 * taken under the reader lock, so callers can iterate without holding it while the table changes.
 * Dispose clears the table and disposes the removed values.
 */
using System;
using System.Collections.Generic;
using System.Threading;


namespace core.data
{
	/// <summary>
	/// Summary description for DataCacheBusinessObjectTablePair.
	/// </summary>
	public class DataCacheBusinessObjectTablePair
	{
		public object Key
		{
			get
			{
				return m_key;
			}
		}
		public DataCacheBusinessObject Value
		{
			get
			{
				return m_value;
			}
		}

		object m_key = null;
		DataCacheBusinessObject m_value = null;
		/// <summary>
		/// Pairs creates one of these per entry as a fixed copy of its key and value.
		/// </summary>
		internal DataCacheBusinessObjectTablePair(object key, DataCacheBusinessObject value)
		{
			m_key = key;
			m_value = value;
		}
	}

	/// <summary>
	/// Summary description for DataCacheBusinessObjectTable
	/// </summary>
	public class DataCacheBusinessObjectTable : IDisposable
	{
		#region Private implementation variables

		private Dictionary<object,DataCacheBusinessObject> m_table = new Dictionary<object,DataCacheBusinessObject>();
		/// <summary>
		/// Every acquire waits with Timeout.Infinite, so a call blocks until the lock is free
		/// rather than timing out.
		/// </summary>
		private ReaderWriterLock m_lock = new ReaderWriterLock();
		#endregion


		public void Add(object key, DataCacheBusinessObject dataObject)
		{
			try
			{
				m_lock.AcquireWriterLock(Timeout.Infinite);
			}
			finally
			{
				m_lock.ReleaseWriterLock();
			}
		}
		public void RemoveValue(DataCacheBusinessObject dataObject)
		{
			try
			{
				m_lock.AcquireWriterLock(Timeout.Infinite);
			}
			finally
			{
				m_lock.ReleaseWriterLock();
			}
		}
		public void RemoveKey(object key)
		{
			try
			{
				m_lock.AcquireWriterLock(Timeout.Infinite);
			}
			finally
			{
				m_lock.ReleaseWriterLock();
			}
		}
		public void Clear(bool dispose)
		{
			DataCacheBusinessObject[] disposeList = null;
			try
			{
				m_lock.AcquireWriterLock(Timeout.Infinite);
				if (dispose)
				{
					// Values are copied under the lock but disposed after it is released, so their
					// Dispose code never runs while the table is blocked; null entries are
					// skipped.
					disposeList = new DataCacheBusinessObject[this.m_table.Count];
					this.m_table.Values.CopyTo(disposeList, 0);
				}
				this.m_table.Clear();
			}
			finally
			{
				m_lock.ReleaseWriterLock();
			}
			if (disposeList != null)
			{
				foreach (IDisposable dataObject in disposeList)
				{
					if (dataObject != null)
					{
						dataObject.Dispose();
					}
				}
			}
		}
		public DataCacheBusinessObject this[object key]
		{
			get
			{
				try
				{
					m_lock.AcquireReaderLock(Timeout.Infinite);
					DataCacheBusinessObject retVal = null;
					// A missing key yields null instead of an exception; a key stored with a null
					// value looks the same, and ContainsKey tells the two apart.
					if (this.m_table.TryGetValue(key, out retVal))
					{
						return retVal;
					}
					return null;
				}
				finally
				{
					m_lock.ReleaseReaderLock();
				}
			}
			set
			{
				try
				{
					m_lock.AcquireWriterLock(Timeout.Infinite);
					// Adds the key or replaces its value.
					this.m_table[key] = value;
				}
				finally
				{
					m_lock.ReleaseWriterLock();
				}
			}
		}
		public bool ContainsKey(object key)
		{
			try
			{
				m_lock.AcquireReaderLock(Timeout.Infinite);
				return this.m_table.ContainsKey(key);
			}
			finally
			{
				m_lock.ReleaseReaderLock();
			}
		}
		public bool ContainsValue(DataCacheBusinessObject value)
		{
			try
			{
				m_lock.AcquireReaderLock(Timeout.Infinite);
				return this.m_table.ContainsValue(value);
			}
			finally
			{
				m_lock.ReleaseReaderLock();
			}
		}
		public bool TryToGetValue(object key, out DataCacheBusinessObject value)
		{
			try
			{
				m_lock.AcquireReaderLock(Timeout.Infinite);
				return this.m_table.TryGetValue(key, out value);
			}
			finally
			{
				m_lock.ReleaseReaderLock();
			}
		}
		public int Count
		{
			get
			{
				try
				{
					m_lock.AcquireReaderLock(Timeout.Infinite);
					return this.m_table.Count;
				}
				finally
				{
					m_lock.ReleaseReaderLock();
				}
			}
		}
		public DataCacheBusinessObjectTablePair[] Pairs
		{
			get
			{
				try
				{
					m_lock.AcquireReaderLock(Timeout.Infinite);
					// Count and contents are read under one lock, so the array is filled exactly.
					DataCacheBusinessObjectTablePair[] retVal = new DataCacheBusinessObjectTablePair[this.m_table.Count];
					int index = 0;
					foreach (object key in this.m_table.Keys)
					{
						retVal[index++] = new DataCacheBusinessObjectTablePair(key, this.m_table[key]);
					}
					return retVal;
				}
				finally
				{
					m_lock.ReleaseReaderLock();
				}
			}
		}
		public DataCacheBusinessObject[] Values
		{
			get
			{
				try
				{
					m_lock.AcquireReaderLock(Timeout.Infinite);
					DataCacheBusinessObject[] retVal = new DataCacheBusinessObject[this.m_table.Count];
					this.m_table.Values.CopyTo(retVal, 0);
					return retVal;
				}
				finally
				{
					m_lock.ReleaseReaderLock();
				}
			}
		}
		#region IDisposable Members

		public void Dispose()
		{
			// Disposing also disposes each non-null value still stored.
			this.Clear(true);
		}
		#endregion
	}
}
