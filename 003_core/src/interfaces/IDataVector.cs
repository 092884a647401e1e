using System.Collections.Generic;

namespace interfaces
{
	/// <summary>
	/// A read-only vector of series values with their bar times.
	/// </summary>
	public interface IDataVector
	{
		int Count { get; }
		double GetValue(int index);
		long GetOpenTime(int index);
		long GetCloseTime(int index);
		void AddOpenCloseTime(int index, List<long> openTimeSeries, List<long> closeTimeSeries);
	}
}
