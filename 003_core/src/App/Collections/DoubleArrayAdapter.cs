using System.Collections.Generic;
using core.utils;

namespace App.Collections
{
	/// <summary>
	/// This is a constructor class for IDoubleArray.
	/// </summary>
	internal class DoubleArrayAdapter : IDoubleArray
	{
		// the storage of data
		private ListBase<double> array;

		/// <summary>
		/// Initializes a new instance of the DoubleArrayAdapter class.
		/// </summary>
		/// <param name="nCapacity"></param>
		/// <param name="bUseMemory"></param>
		internal DoubleArrayAdapter(int nCapacity, bool bUseMemory)
		{
			if(bUseMemory)
			{
				array = new ValueList();
			}
			else
			{
				array = new SimpleArray(nCapacity);
			}
		}

		#region IDoubleArray Members

		/// <summary>
		/// Inserts range of double values to the end.
		/// </summary>
		/// <param name="en"></param>
		void IDoubleArray.AddRange(List<double> en)
		{
			array.ProcessRange(en);
		}

		/// <summary>
		/// Inserts range of double values to the end.
		/// </summary>
		/// <param name="en"></param>
		void IDoubleArray.AddRange(double [] en)
		{
			array.ProcessRange(en);
		}

		/// <summary>
		/// Inserts a value at the end.
		/// </summary>
		/// <param name="value"></param>
		void IDoubleArray.Add(double value)
		{
			array.ProcessItem(value);
		}

		/// <summary>
		/// Insert a value in a midlle of data container.
		/// </summary>
		/// <param name="index">index</param>
		/// <param name="value">value</param>
		void IDoubleArray.Insert(int index, double value)
		{
			array.ProcessRange(index, value);
		}

		/// <summary>
		/// Clear value.
		/// </summary>
		void IDoubleArray.Clear()
		{
			array.Flush();
		}

		/// <summary>
		/// Gets the last index and value.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		double IDoubleArray.GetLastSeriesValue(out int index)
		{
			return array.FetchItem(out index);
		}

		/// <summary>
		/// Gets or sets value by index.
		/// </summary>
		double IDoubleArray.this[int index]
		{
			get
			{
				return array[index];
			}
			set
			{
				array[index] = value;
			}
		}

		/// <summary>
		/// Gets or sets the last value.
		/// </summary>
		double IDoubleArray.LastValue
		{
			get
			{
				return array.CurrentItem;
			}
			set
			{
				array.CurrentItem = value;
			}
		}

		/// <summary>
		/// Gets or sets the count of values.
		/// </summary>
		int IDoubleArray.Count
		{
			get
			{
				return array.ItemCount;
			}
			set
			{
				array.ItemCount = value;
			}
		}

		/// <summary>
		/// Gets or sets the page size of the storage.
		/// </summary>
		public int Capacity
		{
			get
			{
				return array.PageSize;
			}
			set
			{
				array.PageSize = value;
			}
		}
		#endregion
	}
}
