using System;

using core.data;
using interfaces;
using utils.settings;
using controls.settings;

namespace App.Charting
{
	#region TrendLineSettings
    [Settings("avls",typeof(TrendLineSettings))]
    [ClassConverter("avls",typeof(TrendLineSettings))]
    class TrendLineSettings : SettingsBase
	{
		public TrendLineSettings() {}
        public DateTime BeginDateTime { get { return beginDateTime; } set { beginDateTime = value; } }
        public double BeginPrice{ get { return beginPrice; } set { beginPrice = value; } }
        public SeriesObject SourceSeries { get { return sourceSeries; } set { sourceSeries = value; } }

        private DateTime beginDateTime = DateTime.MinValue;
        private double beginPrice;
        private DateTime endDateTime = DateTime.MinValue;
        private double endPrice;
        private SeriesObject sourceSeries;
	}
	#endregion
}
