using System.Collections.Generic;

namespace core.utils
{
	/// <summary>
	/// A growing array of double values (series data).
	/// </summary>
	public interface IDoubleArray
	{
		double this[int index] { get; set; }
		int Count { get; set; }
		double LastValue { get; set; }
		void Add(double value);
		void AddRange(List<double> values);
		void AddRange(double[] values);
		void Insert(int index, double value);
		void Clear();
		double GetLastSeriesValue(out int index);
	}
}
