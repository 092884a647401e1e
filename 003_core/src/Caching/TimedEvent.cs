using System;

namespace Caching
{
	/// <summary>
	/// Holds a handler with its arguments and the time bounds it was requested for.
	/// </summary>
	internal partial class TimedEvent
	{
		// the handler to raise
		private EventHandler handler;
		// the arguments for the handler
		private EventArgs args;
		// the beginning time bound
		private DateTime startTime;
		// the time period length from the beginning time bound
		private TimeSpan timePeriod;
		// the bar count
		private int count;

		/// <summary>
		/// Initializes a new instance of the TimedEvent class for a bar count.
		/// </summary>
		/// <param name="handler"></param>
		/// <param name="args"></param>
		/// <param name="startTime"></param>
		/// <param name="count"></param>
		internal TimedEvent(EventHandler handler, EventArgs args, DateTime startTime, int count)
		{
			this.handler = handler;
			this.args = args;
			this.startTime = startTime;
			this.count = count;
			this.timePeriod = TimeSpan.MinValue;
		}

		/// <summary>
		/// Initializes a new instance of the TimedEvent class for a time period.
		/// </summary>
		/// <param name="handler"></param>
		/// <param name="args"></param>
		/// <param name="startTime"></param>
		/// <param name="timePeriod"></param>
		internal TimedEvent(EventHandler handler, EventArgs args, DateTime startTime, TimeSpan timePeriod)
		{
			this.handler = handler;
			this.args = args;
			this.startTime = startTime;
			this.count = -1;
			this.timePeriod = timePeriod;
		}
	}
}
