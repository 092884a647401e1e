using System;

using core.utils;

namespace Indicators
{
	partial class RelativeStrengthIndex
	{
		// kept with the settings
		private int Period2 = 14;
		private int MainPeriod = 3;

		/// <summary>
		/// Number of bars the oscillator sums.
		/// </summary>
		internal int Span
		{
			get { return SmoothPeriod; }
			set { SmoothPeriod = value; }
		}

		/// <summary>
		/// Rise and fall of the value against the previous one (each 0 when it moves the other way).
		/// </summary>
		private static void StochCalc(double current, double previous, out double up, out double down)
		{
			double change = current - previous;
			up = change > 0 ? change : 0;
			down = change < 0 ? -change : 0;
			if (double.IsNaN(change))
			{
				up = double.NaN;
				down = double.NaN;
			}
		}

		/// <summary>
		/// Sums of the last <c>period</c> rises and falls.
		/// </summary>
		private static void StochSummer(IDoubleArray ups, IDoubleArray downs, out double upSum, out double downSum, int period)
		{
			upSum = 0;
			downSum = 0;
			int first = Math.Max(0, ups.Count - period);
			for (int i = first; i < ups.Count; i++)
			{
				upSum += ups[i];
				downSum += downs[i];
			}
		}
	}
}
