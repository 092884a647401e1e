using System;
using core.components;
using interfaces;
using utils.resources;
using core;
using core.data;

namespace App.Converters
{
	partial class SeriesIndicator
	{
		/// <summary>
		/// Compares the series value with the alert's value. When the condition holds, the actions run and the alert
		/// stays off (it fires once); otherwise it waits for the next data.
		/// </summary>
		/// <param name="state">The actions.</param>
		private void FireAlerts(object state)
		{
			IDataCacheAccessProvider provider = SourceSeries[0].DataProvider;
			int seriesIndex = SourceSeries[0].getSeriesIndex();
			bool fire;
			double value;
			lock (this)
			{
				int indexDateTime;
				value = provider.GetLastSeriesValue(seriesIndex, out indexDateTime);
				if (barsBack > 0)
				{
					value = indexDateTime >= barsBack ? provider.GetSeriesValue(indexDateTime - barsBack, seriesIndex) : double.NaN;
				}
				fire = Compare(compareMode, lastValue, value, compareValue, compareValue, 0);
				if (!double.IsNaN(value))
				{
					lastValue = value;
				}
				enabled = !fire;
			}
			if (fire)
			{
				string name = provider.Instrument != null ? provider.Instrument.Name : provider.ToString();
				string message = String.Format(ResourceConverter.GetString(StringTable.TextAt988Len46()), name, Const.CompareModeToString(compareMode), Instrument.FormatValue(compareValue, provider.Instrument), Instrument.FormatValue(value, provider.Instrument));
				DataCacheController.ExecuteActions((ICloneable[])state, AccessControl, provider.Instrument, message);
			}
		}

		/// <summary>
		/// Whether a value meets the condition against a level (Const.MODE_*): the crossing modes compare the previous
		/// value with the previous level too; the difference modes compare the difference in percent of the level.
		/// </summary>
		internal static bool Compare(int compareMode, double previous, double value, double previousLevel, double level, double percent)
		{
			if (double.IsNaN(value) || double.IsNaN(level))
			{
				return false;
			}
			switch (compareMode)
			{
				case Const.MODE_MORE:
					return value > level;
				case Const.MODE_LESS:
					return value < level;
				case Const.MODE_EQMORE:
					return value >= level;
				case Const.MODE_EQLESS:
					return value <= level;
				case Const.MODE_CROSSUP:
					return previous <= previousLevel && value > level;
				case Const.MODE_CROSSDOWN:
					return previous >= previousLevel && value < level;
				case Const.MODE_DIFFMORE:
					return Difference(value, level) > percent;
				case Const.MODE_DIFFLESS:
					return Difference(value, level) < percent;
				case Const.MODE_DIFF:
					return value != level;
			}
			return false;
		}

		/// <summary>
		/// The difference of a value from a level, in percent of the level.
		/// </summary>
		private static double Difference(double value, double level)
		{
			return level != 0 ? Math.Abs(value - level) * 100 / Math.Abs(level) : Math.Abs(value - level) * 100;
		}
	}
}
