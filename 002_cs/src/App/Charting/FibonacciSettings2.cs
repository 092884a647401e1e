/*
 * Settings of a two-point retracement tool with a list of level percentages. Clone gives the copy
 * its own Levels array, so editing the copy's levels leaves the original unchanged. The other
 * fields are copied as values.
 */
namespace App.Charting
{
	using System;
	using controls.settings;
	using utils.settings;

	[ClassConverter("frs", typeof(FibonacciSettings2))]
	[Settings("frs", typeof(FibonacciSettings2))]
	internal class FibonacciSettings2 : SettingsBase
	{
		private double startPrice;
		private double endPrice;

		public override object Clone()
		{
			FibonacciSettings2 copy = (FibonacciSettings2)MemberwiseClone();
			double[] levels = new double[this.Levels.Length];
			this.Levels.CopyTo(levels, 0);

			copy.Levels = levels;
			return copy;
		}

		private DateTime startTime = DateTime.MinValue;
		private DateTime endTime = DateTime.MinValue;
		public double[] Levels = { 0, 23.6, 38.2, 50.0, 61.8, 76.4, 100, 123.6, 138.2, 150, 161.8, 176.4, 200 };
	}
}
