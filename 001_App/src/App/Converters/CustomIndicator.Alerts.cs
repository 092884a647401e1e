namespace App.Converters{
	using System;
	using core;
	using core.data;
	using interfaces;
	using utils.resources;

	internal partial class CustomIndicator{
		/// <summary>
		/// Compares the first series with the second, skipping the newest skipPeriods bars; the crossing modes compare
		/// with the values periodsLookBack bars before. When the condition holds, the actions run and the alert stays
		/// off (it fires once); otherwise it waits for the next data.
		/// </summary>
		/// <param name="state">The actions.</param>
		private void FireAlerts(object state){
			IDataCacheAccessProvider dp1 = SourceSeries[0].DataProvider;
			IDataCacheAccessProvider dp2 = SourceSeries[1].DataProvider;
			int series1 = SourceSeries[0].getSeriesIndex();
			int series2 = SourceSeries[1].getSeriesIndex();
			bool fire;
			double value1;
			double value2;
			lock(this){
				int index1;
				int index2;
				dp1.GetLastSeriesValue(series1, out index1);
				dp2.GetLastSeriesValue(series2, out index2);
				index1 -= skipPeriods;
				index2 -= skipPeriods;
				int back = Math.Max(periodsLookBack, 1);
				value1 = GetValue(dp1, series1, index1);
				value2 = GetValue(dp2, series2, index2);
				fire = SeriesIndicator.Compare(compareMode, GetValue(dp1, series1, index1 - back), value1, GetValue(dp2, series2, index2 - back), value2, percent);
				enabled = !fire;
			}
			if(fire){
				string name = dp1.Instrument != null ? dp1.Instrument.Name : dp1.ToString();
				string message = String.Format(ResourceConverter.GetString(StringTable.TextAt988Len46()), name, Const.CompareModeToString(compareMode), Instrument.FormatValue(value2, dp1.Instrument), Instrument.FormatValue(value1, dp1.Instrument));
				DataCacheController.ExecuteActions((ICloneable[])state, AccessControl, dp1.Instrument, message);
			}
		}

		/// <summary>
		/// A value of a series; NaN before its first bar.
		/// </summary>
		private static double GetValue(IDataCacheAccessProvider provider, int seriesIndex, int index){
			return index >= 0 ? provider.GetSeriesValue(index, seriesIndex) : Double.NaN;
		}
	}
}
