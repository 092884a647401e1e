namespace App.Charting
{
	using System;
	using System.Collections.Generic;

	internal class TimestampCache
	{
		internal const int DefaultCapacity = 100;
		private int capacity;
		private int count;
		private List<DateTime> times;
		private int lastIndex;
		private bool isSorted;

		private TimeSpan resolution = new TimeSpan(0, 0, 1);
		private int lastKey = Int32.MinValue;
		private TimestampCache.TimeComparer comparer = new TimestampCache.TimeComparer();

		public TimestampCache(int capacity)
		{
			this.capacity = capacity;
			times = new List<DateTime>(1666);
			isSorted = false;
		}

		/// <summary>Number of times kept.</summary>
		internal int Count
		{
			get { return count; }
		}

		internal DateTime this[int index]
		{
			get { return times[index]; }
		}

		/// <summary>Adds the time of the next bar (times come in ascending order; an older one marks the list unsorted).</summary>
		internal void Add(DateTime time)
		{
			if (count > 0 && time < times[count - 1])
				isSorted = false;
			else if (count == 0)
				isSorted = true;
			times.Add(time);
			count++;
			lastKey = Int32.MinValue;
			if (count > capacity)
				capacity = count;
		}

		internal void Clear()
		{
			times.Clear();
			count = 0;
			lastIndex = 0;
			lastKey = Int32.MinValue;
			isSorted = false;
		}

		/// <summary>Index of the last time not after the given one (0 when it is before all; times are compared to the second).</summary>
		internal int IndexOf(DateTime time)
		{
			if (count == 0)
				return -1;
			DateTime key = new DateTime(time.Ticks - time.Ticks % resolution.Ticks);
			int hash = key.GetHashCode();
			if (hash == lastKey && lastIndex < count)
				return lastIndex;
			int index;
			if (isSorted)
			{
				index = times.BinarySearch(0, count, key, comparer);
				if (index < 0)
					index = ~index - 1;
			}
			else
			{
				index = 0;
				for (int i = 0; i < count; i++)
					if (comparer.Compare(times[i], key) <= 0)
						index = i;
			}
			if (index < 0)
				index = 0;
			lastKey = hash;
			lastIndex = index;
			return index;
		}

		private class TimeComparer : Comparer<DateTime>
		{
			public override int Compare(DateTime x, DateTime y)
			{
				return x.CompareTo(y);
			}
		}
	}
}
