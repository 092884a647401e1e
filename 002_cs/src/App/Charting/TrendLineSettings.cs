/*
 * A trend line's settings, registered under "avls": two ends as time and price, a source series,
 * and an extend mode. The times are stored as ticks and the prices as doubles, under hidden keys.
 * The extend mode is an int shown as a localized three-option property. The public properties, the
 * get/set methods and Begin/End all read and write the same fields.
 */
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

        [HiddenProperty]
        [XmlValueCoverter("avbt", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
        public long GetBeginTicks()
        {
            return beginDateTime.Ticks;
        }

        [XmlValueCoverter("avbt", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetBeginTicks(long value)
        {
            // A tick count outside DateTime's range makes this constructor throw
            // ArgumentOutOfRangeException.
            beginDateTime = new DateTime(value);
        }

        [HiddenProperty]
        [XmlValueCoverter("avbp", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetBeginPrice()
        {
            return beginPrice;
        }

        [XmlValueCoverter("avbp", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetBeginPrice(double value)
        {
            beginPrice = value;
        }

        [HiddenProperty]
        [XmlValueCoverter("avet", typeof(long), XmlValueCoverterAttribute.GET_METHOD)]
        public long GetEndTicks()
        {
            return endDateTime.Ticks;
        }

        [XmlValueCoverter("avet", typeof(long), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetEndTicks(long value)
        {
            endDateTime = new DateTime(value);
        }

        [HiddenProperty]
        [XmlValueCoverter("avep", typeof(double), XmlValueCoverterAttribute.GET_METHOD)]
        public double GetEndPrice()
        {
            return endPrice;
        }

        [XmlValueCoverter("avep", typeof(double), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetEndPrice(double value)
        {
            endPrice = value;
        }

        [LocalizedDisplayName(10, "TrendExtend")]
        [LocalizedCategory(1, "ToolCategory")]
        [TypeConverterWrapper(typeof(ThreeItemOptionConverter))]
        [XmlValueCoverter("TrendExtend", typeof(int), XmlValueCoverterAttribute.GET_METHOD)]
        public int GetTrendExtend()
        {
            // The value shown here is the same field that ExtendMode reads.
            return extendMode;
        }

        [XmlValueCoverter("TrendExtend", typeof(int), XmlValueCoverterAttribute.SET_METHOD)]
        public void SetTrendExtend(int value)
        {
            extendMode = value;
        }
        internal PricePoint Begin
        {
            // Each get builds a new PricePoint; changing it does not change the settings until it
            // is assigned back.
            get { return new PricePoint(beginDateTime, beginPrice); }
            set { beginDateTime = value.DateTime; beginPrice = value.Price; }
        }

        internal PricePoint End
        {
            get { return new PricePoint(endDateTime, endPrice); }
            set { endDateTime = value.DateTime; endPrice = value.Price; }
        }

        /// <summary>ModeLists: 0 the segment, 1 a ray to the right, 2 a line both ways.</summary>
        internal int ExtendMode
        {
            get { return extendMode; }
            // No range check is made here; any int is stored and saved.
            set { extendMode = value; }
        }

        /// <summary>
        /// Defaults to 0.
        /// </summary>
        private int extendMode;

        /// <summary>
        /// DateTime.MinValue marks an unset end, and Begin or End then reports IsEmpty.
        /// </summary>
        private DateTime beginDateTime = DateTime.MinValue;
        private double beginPrice;
        private DateTime endDateTime = DateTime.MinValue;
        private double endPrice;
        private SeriesObject sourceSeries;
	}
	#endregion
}
