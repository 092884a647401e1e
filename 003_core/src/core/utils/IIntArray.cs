using System.Collections.Generic;

namespace core.utils
{
	/// <summary>
	/// A growing array of int values (series data).
	/// </summary>
	public interface IIntArray
	{
		int this[int index] { get; set; }
		int Count { get; set; }
		int LastValue { get; set; }
		void Add(int value);
		void AddRange(List<int> values);
		void AddRange(int[] values);
		void Insert(int index, int value);
		void Clear();
		int GetLastSeriesValue(out int index);
	}
}
