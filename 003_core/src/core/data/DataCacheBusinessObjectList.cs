using System;
using System.Collections.Generic;
using System.Threading;

namespace core.data
{
	/// <summary>
	/// Represents optimized for concurrency list of DataCacheBusinessObject instances.
	/// </summary>
	public class DataCacheBusinessObjectList : IDisposable
	{
		/// <summary>
		/// Initializes a new instance of the DataCacheBusinessObjectList class.
		/// </summary>
		public DataCacheBusinessObjectList()
		{
		}

		/// <summary>
		/// Adds an instance to list.
		/// </summary>
		/// <param name="dataObject"></param>
		public void Add(DataCacheBusinessObject dataObject)
		{
			try
			{
				rwlock.AcquireWriterLock(Timeout.Infinite);
				list.Add(dataObject);
			}
			finally
			{
				rwlock.ReleaseWriterLock();
			}
		}

		/// <summary>
		/// Adds a range of objects to list.
		/// </summary>
		/// <param name="en"></param>
		public void AddRange(IEnumerable<DataCacheBusinessObject> en)
		{
			try
			{
				rwlock.AcquireWriterLock(Timeout.Infinite);
				list.AddRange(en);
			}
			finally
			{
				rwlock.ReleaseWriterLock();
			}
		}

		/// <summary>
		/// Removes instance without disposing.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public DataCacheBusinessObject RemoveAt(int index)
		{
			DataCacheBusinessObject result = null;
			try
			{
				rwlock.AcquireWriterLock(Timeout.Infinite);
				result = list[index];
				list.RemoveAt(index);
			}
			finally
			{
				rwlock.ReleaseWriterLock();
			}
			// The removed object is not disposed; the caller owns it from here.
			return result;
		}

		/// <summary>
		/// Removes instance with/without disposing.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="dispose"></param>
		public void RemoveAt(int index, bool dispose)
		{
			DataCacheBusinessObject dataObject = null;
			try
			{
				rwlock.AcquireWriterLock(Timeout.Infinite);
				if(dispose)
				{
					dataObject = list[index];
				}
				list.RemoveAt(index);
			}
			finally
			{
				rwlock.ReleaseWriterLock();
			}
			// Disposal runs after the writer lock is released, so a slow or throwing Dispose never
			// holds up other readers and writers. The reference is captured only when dispose is
			// true.
			if(dataObject != null)
			{
				dataObject.Dispose();
			}
		}

		/// <summary>
		/// Removes instance with/without disposing.
		/// </summary>
		/// <param name="dataObject"></param>
		/// <param name="dispose"></param>
		public void Remove(DataCacheBusinessObject dataObject, bool dispose)
		{
			try
			{
				rwlock.AcquireWriterLock(Timeout.Infinite);
				list.Remove(dataObject);
			}
			finally
			{
				rwlock.ReleaseWriterLock();
			}
			// The object is disposed even when it was not found in the list.
			if(dispose)
			{
				dataObject.Dispose();
			}
		}

		/// <summary>
		/// CLears instances with/without disposing.
		/// </summary>
		/// <param name="dispose"></param>
		public void Clear(bool dispose)
		{
			DataCacheBusinessObject[] arrReferences = null;
			try
			{
				rwlock.AcquireWriterLock(Timeout.Infinite);
				if(dispose)
				{
					// The snapshot is taken under the same lock as the clear, so exactly the
					// removed items are disposed below, each once, and null entries are skipped.
					arrReferences = list.ToArray();
				}
				list.Clear();
			}
			finally
			{
				rwlock.ReleaseWriterLock();
			}
			if(arrReferences != null)
			{
				foreach(IDisposable obj in arrReferences)
				{
					if(obj != null)
					{
						obj.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets instance in the index.
		/// </summary>
		public DataCacheBusinessObject this[int index]
		{
			get
			{
				try
				{
					rwlock.AcquireReaderLock(Timeout.Infinite);
					return list[index];
				}
				finally
				{
					rwlock.ReleaseReaderLock();
				}
			}
			set
			{
				try
				{
					rwlock.AcquireWriterLock(Timeout.Infinite);
					list[index] = value;
				}
				finally
				{
					rwlock.ReleaseWriterLock();
				}
			}
		}

		/// <summary>
		/// Gets the count of the instance in list.
		/// </summary>
		public int Count
		{
			get
			{
				try
				{
					rwlock.AcquireReaderLock(Timeout.Infinite);
					// The count can change as soon as the lock is released, so an index checked
					// against it may be stale by the time it is used.
					return list.Count;
				}
				finally
				{
					rwlock.ReleaseReaderLock();
				}
			}
		}

		/// <summary>
		/// Gets the array of DataCacheBusinessObject instance in a list.
		/// </summary>
		public DataCacheBusinessObject[] Values
		{
			get
			{
				try
				{
					rwlock.AcquireReaderLock(Timeout.Infinite);
					// Returns a copy, so later changes to the list do not show in it.
					return list.ToArray();
				}
				finally
				{
					rwlock.ReleaseReaderLock();
				}
			}
		}

        /// <summary>
        /// List of DataCacheBusinessObject instance.
        /// </summary>
		private List<DataCacheBusinessObject> list = new List<DataCacheBusinessObject>();

        /// <summary>
        /// Syncronization object.
        /// </summary>
		private ReaderWriterLock rwlock = new ReaderWriterLock();

		/// <summary>
		/// Disposes all instances in the list.
		/// </summary>
		public void Dispose()
		{
			// The list is left empty and usable, so calling Dispose again disposes nothing.
			Clear(true);
		}
	}
}
