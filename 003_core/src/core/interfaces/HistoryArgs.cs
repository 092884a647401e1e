/*
 * Describes a history load starting at StartTime, either for a count of items or for a time span;
 * IsByCount tells which field applies.
 */
using System;

namespace core.interfaces
{
		public class HistoryArgs : EventArgs
		{
				private DateTime startTime;
				private TimeSpan timePeriodToLoad;
				private int count;
				private bool isByCount;

				public DateTime StartTime
				{
						get { return startTime; }
				}

				public TimeSpan TimePeriodToLoad
				{
						get { return timePeriodToLoad; }
				}

				public int Count
				{
						get { return count; }
				}

				public bool IsByCount
				{
						get { return isByCount; }
				}

				public HistoryArgs(DateTime startTime, int count)
				{
						this.startTime = startTime;
						// TimeSpan.MinValue marks the span as unused when loading by count.
						timePeriodToLoad = TimeSpan.MinValue;
						this.count = count;
						this.isByCount = true;
				}

				public HistoryArgs(DateTime startTime, TimeSpan timePeriodToLoad)
				{
						this.startTime = startTime;
						this.timePeriodToLoad = timePeriodToLoad;
						// -1 marks the count as unused when loading by time span.
						this.count = -1;
						this.isByCount = false;
				}


		}
}
