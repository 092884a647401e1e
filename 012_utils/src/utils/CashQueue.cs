using System;
using System.Collections;

namespace utils
{
	/// <summary>
	/// Delegate Enqueue, Dequeue, Peek can't work with null data!!
	/// </summary>
	public class CashQueue
	{
		Queue queue;
		object lastItem;

		/// <summary>
		/// The basic method. Adds items in queue.
		/// </summary>
		public void Enqueue(object value)
		{
			// The newest item is held in lastItem and the previous one moves into the queue. FIFO
			// order is therefore queue first, then lastItem. A null value is never moved into the
			// queue and is dropped.
			if(lastItem != null)
				queue.Enqueue(lastItem);
			lastItem = value;
		}

		/// <summary>
		/// The basic method. Extracts from queue items.
		/// </summary>
		public object Dequeue()
		{
			// Once the queue is empty, lastItem is the only remaining item.
			if(queue.Count == 0)
				if(lastItem != null)
				{
					object tempItem = lastItem;
					lastItem = null;
					return tempItem;
				}
				else
					return null;
			else
				return queue.Dequeue();
		}
		
		/// <summary>
		/// Gets first element.
		/// </summary>
		/// <returns> First element or null if it no exists.</returns>
		public object GetFirst()
		{
			return (queue.Count == 0)?lastItem:queue.Peek();
		}

		/// <summary>
		/// Peeks last element. 
		/// </summary>
		/// <returns> Last element or null if it no exists.</returns>
		public object GetLast()
		{
			return lastItem;
		}

		/// <summary>
		/// Removes all items from queue.
		/// </summary>
		public void Clear()
		{
			queue.Clear();
			lastItem = null;
		}

		/// <summary>
		/// Gets count of elements in queue.
		/// </summary>
		public int Count
		{get{return ((lastItem == null)?0:1) + queue.Count;}}

		/// <summary>
		/// Casts queue to ArrayList.
		/// </summary>
		/// <param name="maxSize"> Maximum of array size. </param>
		/// <returns> Result array list. </returns>
		public ArrayList ToArrayList(int maxSize)
		{
			int index = 0;
			int queueCount = this.Count;
			ArrayList tmpArr = new ArrayList(queueCount);
			if(this.queue.Count > 0)
				foreach (var item in queue)
				{
					// Only the newest maxSize items are kept. Example: with Count 5 and maxSize 2,
					// the fourth queue item and lastItem are kept.
					if(queueCount - index <= maxSize)
						tmpArr.Add(item);
					index++;
				}
			if(lastItem != null && queueCount - index <= maxSize)
				tmpArr.Add(this.lastItem);

			return tmpArr;
		}

		public CashQueue()
		{
			queue = new Queue();
			lastItem = null;
		}

		public CashQueue(int initSize)
		{
			queue = new Queue(initSize);
		}
	}
}
