using System;

namespace Caching
{
	internal partial class TimedEvent
	{
		internal DateTime StartTime
		{
			get { return startTime; }
		}

		internal TimeSpan TimePeriod
		{
			get { return timePeriod; }
		}

		internal int Count
		{
			get { return count; }
		}

		/// <summary>
		/// Raises the handler with its arguments.
		/// </summary>
		internal void Raise(object sender)
		{
			if (handler != null)
				handler(sender, args);
		}
	}
}
