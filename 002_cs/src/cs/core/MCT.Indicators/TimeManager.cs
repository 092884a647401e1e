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

		private class TimeComparer : Comparer<DateTime>
		{
			public override int Compare(DateTime x, DateTime y)
			{
				return x.CompareTo(y);
			}
		}
	}
}
