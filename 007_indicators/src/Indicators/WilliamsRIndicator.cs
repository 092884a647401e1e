/*
 * Computes a Williams %R-style oscillator: the bar's value placed within the high–low range of the
 * last aqu bars, scaled so that the high maps to 0 and the low to −100. It is drawn in its own
 * window next to two constant level bands. OnLoadingAccomplished builds the full series and its
 * bar times in one pass. OnNewSeriesData recomputes only the newest bar with the same formula, and
 * OnNextBar refreshes the band values. Settings changes go through a lock shared with the
 * handlers, followed by Recalculate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using core.components;
using core.utils;
using interfaces;
using interfaces.settings;

namespace Indicators
{
    internal partial class WilliamsRIndicator : AbstractIndicator
    {
        #region Public Interface

        /// <summary>
        /// Constant-level series; only the constructor, OnNextBar and OnLoadingAccomplished write
        /// them.
        /// </summary>
        private IDoubleArray upperBand;
        private IDoubleArray lowerBand;
        /// <summary>
        /// Defaults; OnNextBar and OnLoadingAccomplished write upperLevel and lowerLevel into the
        /// bands.
        /// </summary>
        private int upperLevel = -20;
        private int lowerLevel = -80;
        private int period = 14;

        /// <summary>
        /// Check if the specified argument is a valid indicator setting
        /// </summary>
        /// <param name="settings">indicator external setting representation</param>
        public override bool CheckSettings(ICloneable settings)
        {
            // Only LevelSettings passes; the Settings setter drops any other object through its
            // as-cast and null check.
            return settings is LevelSettings;
        }
        /// <summary>
        /// external settings of the indicator
        /// </summary>
        public override ICloneable Settings
        {
            get
            {
                LevelSettings a = new LevelSettings();
                a.setDataProviderName(SourceSeries[0].Clone() as SeriesObject);
                a.setSignature(Signature);
                a.mm(aqu);
                a.mn(aqs);
                a.mo(aqt);
                return a;
            }
            set
            {
                LevelSettings a = value as LevelSettings;
                if (a == null) return;
                // Shares the lock with the event handlers, so no calculation sees a half-applied
                // settings change.
                lock (this)
                {
                    SetDataProvider(0, a.getDataProviderName());
                    Signature = a.getSignature();
                    aqu = a.mm();
                    aqs = a.mn();
                    aqt = a.mo();
                }
                // Runs after the lock is released.
                Recalculate();
            }
        }
        /// <summary>
        /// Whether the indicator should be displayed on a separate price plot
        /// </summary>
        public override bool PlaceInNewWindow
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Returns a display name for the indicator
        /// </summary>
        public override string ToString()
        {
            return TextStore.χ() + aqu + GetSignature();
        }
        /// <summary>
        /// Returns a short description of the indicator
        /// </summary>
        public override string Description
        {
            get
            {
                return TextStore.φ();
            }
        }
        /// <summary>
        /// Returns color of the ith series
        /// </summary>
        public override Color GetSeriesColor(int indexSeries)
        {
            // The upper band is added first in the constructor, then the lower band; indices 1 and
            // 2 are red and green.
            switch (indexSeries)
            {
                case 0:
                    return Color.White;
                case 1:
                    return Color.Red;
                case 2:
                    return Color.Green;
            }
            return base.GetSeriesColor(indexSeries);
        }
        /// <summary>
        /// Returns style of the ith series. 0 means a line, 1 means points.
        /// </summary>
        public override int GetSeriesStyle(int indexSeries)
        {
            if (indexSeries == 0)
                return 0;
            return 1;
        }
        public override string Name
        {
            get
            {
                return TextStore.υ();
            }
        }
        /// <summary>
        /// Initializes a new instance of the WilliamsRIndicator class.
        /// </summary>
        internal WilliamsRIndicator(IDataCacheAccessControl dc) : base(1, dc)
        {
            // Each band is seeded with its level (−20 and −80) before registration, so it has a
            // value before any bar arrives.
            upperBand = Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true) as IDoubleArray;
            upperBand.LastValue = -20;
            AddSeries(upperBand);
            lowerBand = Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true) as IDoubleArray;
            lowerBand.LastValue = -80;
            AddSeries(lowerBand);
        }
        #endregion

        #region Event handling
        /// <summary>
        /// Would be called by DataProvider after the reload of history of the selected time frame <see cref="AbstractIndicator.SetTimeFrame"/>
        /// or after the next bar started
        /// </summary>
        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            // Unlike the CCI indicator, no band entries are added here; after the base call,
            // LastValue is set to the current levels.
            base.OnNextBar(sender);
            upperBand.LastValue = upperLevel;
            lowerBand.LastValue = lowerLevel;
        }
        /// <summary>
        /// Would be called by DataProvider after the new data arrives to the end of a series
        /// </summary>
        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                IDataCacheAccessProvider provider = CheckDataProvider(sender, TextStore.ReadText2814x30()) as IDataCacheAccessProvider;
                int end = SeriesLength - 1;
                // The window starts at end − aqu + 1, so this keeps its first index at zero or
                // above. With aqu = 14, bars 0–12 get NaN.
                if (end >= aqu - 1)
                {
                    double x;
                    double high = 0;
                    double low = 0;
                    // Tick data reads column 1 and uses the provider's own min/max. Bar data uses
                    // the DataType enum value as the column index and computes min/max over that
                    // column through Helper.
                    if (provider.DataType == DataType.Ticks)
                    {
                        x = provider.GetSeriesValue(end, 1);
                        provider.GetMinMax(out low, out high, end - aqu + 1, aqu);
                    }
                    else
                    {
                        int begin = (int)provider.DataType;
                        x = provider.GetSeriesValue(end, begin);
                        Helper.GetMinMax(provider, begin, out low, out high, end - aqu + 1, aqu);
                    }
                    // Example: high 110, low 90 and x 95 give 100 × (95 − 110) / 20 = −75. x =
                    // high yields 0 and x = low yields −100.
                    double range = high - low;
                    // A flat window (range 0) produces NaN instead of a division by zero.
                    if (range > 0)
                        SetData(end, 0, 100 * ((x - high) / range));
                    else
                        SetData(end, 0, Double.NaN);
                }
                else
                    SetData(end, Double.NaN);
            }
            base.OnNewSeriesData(sender, timePoint);
        }
        /// <summary>
        /// Would be called by DataProvider after loading of the history data
        /// </summary>
        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider provider = CheckDataProvider(sender, TextStore.ReadText2542x42()) as IDataCacheAccessProvider;
                // The length comes from sender, while values are read from the provider returned
                // by CheckDataProvider.
                int len = sender.SeriesLength;
                List<long> openTime = new List<long>(len);
                List<long> closeTime = new List<long>(len);
                List<double> v = new List<double>(len);
                double x;
                double low = 0;
                double high = 0;
                // Times are recorded for every bar, and v gets one entry per bar. The three lists
                // stay the same length, as SetSeries receives them together.
                for (int i = 0; i < len; i++)
                {
                    openTime.Add(provider.GetBarOpenTime(i));
                    closeTime.Add(provider.GetBarCloseTime(i));
                    // Same warm-up rule as OnNewSeriesData: the first aqu − 1 bars get NaN.
                    if (i >= aqu - 1)
                    {
                        // Same column and min/max choice as OnNewSeriesData.
                        if (provider.DataType == DataType.Ticks)
                        {
                            x = provider.GetSeriesValue(i, 1);
                            provider.GetMinMax(out low, out high, i - aqu + 1, aqu);
                        }
                        else
                        {
                            x = provider.GetSeriesValue(i, (int)provider.DataType);
                            int begin = (int)provider.DataType;
                            Helper.GetMinMax(provider, begin, out low, out high, i - aqu + 1, aqu);
                        }
                        double range = high - low;
                        // A flat window gives NaN, and each in-range result lies between −100 and
                        // 0.
                        if (range > 0)
                            v.Add(100 * ((x - high) / range));
                        else
                            v.Add(Double.NaN);
                    }
                    else
                        v.Add(Double.NaN);
                }
                // Only the oscillator goes through SetSeries; the bands are set through LastValue
                // right after.
                List<List<double>> series = new List<List<double>>();
                series.Add(v);
                SetSeries(series, openTime, closeTime);
                upperBand.LastValue = upperLevel;
                lowerBand.LastValue = lowerLevel;
            }
            base.OnLoadingAccomplished(sender);
        }

        #endregion Event handling
    }
}
