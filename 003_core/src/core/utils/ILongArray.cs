using System.Collections.Generic;

namespace core.utils
{
	/// <summary>
	/// A growing array of long values (series data).
	/// </summary>
	public interface ILongArray
	{
		long this[int index] { get; set; }
		int Count { get; set; }
		long LastValue { get; set; }
		void Add(long value);
		void AddRange(List<long> values);
		void AddRange(long[] values);
		void Insert(int index, long value);
		void Clear();
		long GetLastSeriesValue(out int index);
	}
}
