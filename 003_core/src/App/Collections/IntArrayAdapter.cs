/*
 * Exposes a ListBase<int> storage object through the IIntArray interface. Each member forwards
 * one-to-one to a storage method or property, and the kind of storage is fixed at construction.
 */
using System.Collections.Generic;
using utils;
using core.utils;

namespace App.Collections
{
	#region array dynamic ...IArray

	/// <summary>
	/// Contains IIntArray interface arrays.
	/// </summary>
	internal class IntArrayAdapter : IIntArray
	{
		ListBase<int> items;

		/// <summary>
		/// A solid array is backed by ChunkedArray&lt;int&gt;, any other by PlainArray, and size
		/// goes straight to the chosen constructor.
		/// </summary>
		internal IntArrayAdapter(int size, bool solid)
		{ if (solid) items = new ChunkedArray<int>(size); else items = new PlainArray(size); }

		void IIntArray.AddRange(List<int> v) { items.ProcessRange(v); }
		void IIntArray.AddRange(int[] v) { items.ProcessRange(v); }

		void IIntArray.Add(int value) { items.ProcessItem(value); }
		void IIntArray.Insert(int index, int value) { items.ProcessRange(index, value); }
		void IIntArray.Clear() { items.Flush(); }

		int IIntArray.GetLastSeriesValue(out int index) { return items.FetchItem(out index); }

		int IIntArray.Count { get { return items.ItemCount; } set { items.ItemCount = value; } }
		int IIntArray.LastValue { get { return items.CurrentItem; } set { items.CurrentItem = value; } }
		int IIntArray.this[int index] { get { return items[index]; } set { items[index] = value; } }
	}

	#endregion
}
