/*
 * Computes a three-series band indicator over one bar source: series 0 is a high value, series 1 a
 * low value, and series 2 a stop level placed a set percent of the way down from high toward low.
 * High and low come from Calculate, given the chosen high and low input series and the period.
 * OnLoadingAccomplished rebuilds every bar and loads all three series in one call, while
 * OnNewSeriesData fills only the latest bar. Settings, SetDataProvider and both update paths share
 * the four fields declared below, and the Settings setter and both update methods hold the
 * object's lock while using them.
 */
using System;
using System.Collections.Generic;
using core.components;
using interfaces;
using interfaces.settings;
using utils;

namespace Indicators
{
    internal partial class BandIndicator3 : AbstractIndicator
    {

        public override bool CheckSettings(ICloneable settings)
        {
            // Any other settings type, or null, makes the as-cast yield null and is rejected.
            bool result = (settings as DataProviderSettings) != null;
            return result;
        }

        public override ICloneable Settings
        {
            get
            {
                DataProviderSettings settings = new DataProviderSettings();
                settings.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                settings.setSignature(Signature);
                // The period goes out through Period and the stop percentage through StopPercent,
                // and the setter reads them back through the same accessors.
                settings.Period(high_ma_length);
                settings.StopPercent(percent);
                settings.HighSeries(high_series);
                settings.LowSeries(low_series);
                return settings;
            }
            set
            {
                DataProviderSettings settings = value as DataProviderSettings;
                if (settings != null)
                {
                    lock (this)
                    {
                        // SetDataProvider runs before high_series and low_series are read from the
                        // settings, so its range check sees the old indices, and any fallback it
                        // picks is then replaced by the stored values.
                        SetDataProvider(0, settings.getDataProviderName());
                        Signature = settings.getSignature();
                        high_ma_length = settings.Period();
                        percent = settings.StopPercent();
                        high_series = settings.HighSeries();
                        low_series = settings.LowSeries();
                    }
                    // Recalculate runs after the lock is released, once every field holds its new
                    // value.
                    Recalculate();
                }
            }
        }

        public override void SetDataProvider(int index, SeriesObject newSeries)
        {
            if (newSeries.DataProvider != null)
            {
                var bars = (IDataCacheAccessProvider)newSeries.DataProvider;

                // set low and high series type
                if (high_series >= bars.SeriesCount)
                {
                    // An index at or past the source's series count is replaced. Tick data gets
                    // series 2 for high and 3 for low, and other data types use the numeric value
                    // of DataType for both. For example, a stored index 5 against a source with 4
                    // series is reset.
                    if (bars.DataType == DataType.Ticks) { high_series = 2; } else { high_series = (int)bars.DataType; }
                }
                if (low_series >= bars.SeriesCount)
                {
                    if (bars.DataType == DataType.Ticks) { low_series = 3; } else { low_series = (int)bars.DataType; }
                }
            }
            base.SetDataProvider(index, newSeries);
        }

        /// <summary>
        /// Input series indices for highs and lows; SetDataProvider resets them when they fall out
        /// of range for the source.
        /// </summary>
        private int high_series = 2;
        private int low_series = 3;
        /// <summary>
        /// Period passed to Calculate, and the number of leading bars that OnNewSeriesData leaves
        /// as NaN.
        /// </summary>
        private int high_ma_length = 20;
        /// <summary>
        /// Stop position as a percent of the band width, measured down from high: 0 puts the stop
        /// at high and 100 at low.
        /// </summary>
        private double percent = 50.0;

        /// <summary>
        /// The 3 passed to the base matches the three output series, indices 0 to 2.
        /// </summary>
        internal BandIndicator3(IDataCacheAccessControl mediator)
            : base(3, mediator)
        {
        }

        /// <summary>
        /// Set data for new bar
        /// </summary>
        /// <param name="sender">Bars source</param>
        /// <param name="timePoint">Bar time</param>
        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                // take bars source
                var bars = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());

                // take bar index
                int index_bar = bars.SeriesLength - 1;

                // calculate indicator value for bar
                if (index_bar >= high_ma_length)
                {
                    // highs and lows
                    double low, high;
                    // Only the newest bar, index SeriesLength - 1, is written here. With too few
                    // earlier bars (for example index 19 with period 20), all three series get NaN
                    // instead.
                    Calculate(bars, high_series, low_series, index_bar, high_ma_length, out low, out high);
                    // Stop example: high 110, low 100 and percent 50 give 110 - 10 * 50 / 100 =
                    // 105, while percent 25 gives 107.5.
                    SetData(index_bar, 1, low);
                    SetData(index_bar, 0, high);
                    // trailing stop level
                    SetData(index_bar, 2, high - (high - low) * percent / 100.0);
                }
                else { SetData(index_bar, 1, double.NaN); SetData(index_bar, 0, double.NaN); SetData(index_bar, 2, double.NaN); }
            }
            // complete call
            base.OnNewSeriesData(sender, timePoint);
        }

        /// <summary>
        /// Recalculate all bars
        /// </summary>
        /// <param name="sender">Bars source</param>
        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                // access bars
                var bars = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());

                // revalidate situation
                SourceSeries[0].getSeriesIndex();

                // take bar count
                int count = sender.SeriesLength;
                // Times and values are collected in lists sized to the bar count and then passed
                // to SetSeries in one call, rather than written bar by bar with SetData.
                List<long> open_times = new List<long>(count);
                List<long> close_times = new List<long>(count);

                List<double> highs = new List<double>(count);
                List<double> lows = new List<double>(count);
                List<double> stops = new List<double>(count);

                // take series index
                int sh = high_series;
                int sl = low_series;

                for (int i = 0; i < count; ++i)
                {
                    // save index to times bar
                    open_times.Add(bars.GetBarOpenTime(i));
                    close_times.Add(bars.GetBarCloseTime(i));

                    // calculate indicator value for bar
                    double low, high;
                    // Every index from 0 goes to Calculate with no period check, so early bars
                    // hold whatever Calculate returns for them rather than NaN.
                    Calculate(bars, sh, sl, i, high_ma_length, out low, out high);
                    highs.Add(high);
                    lows.Add(low);
                    // Same stop formula as in OnNewSeriesData.
                    stops.Add(high - (high - low) * percent / 100.0);
                }

                // list of series
                List<List<double>> series = new List<List<double>>();
                // The order must be high, low, stop so that list positions match series indices 0,
                // 1 and 2 used by SetData and the name lookups.
                series.Add(highs);
                series.Add(lows);
                series.Add(stops);

                // load series to cache
                SetSeries(series, open_times, close_times);
            }
            // complete call
            base.OnLoadingAccomplished(sender);
        }

        public override string Description
        {
            get
            {
                return TextStore.message_desk_15();
            }
        }


        public override string ToString()
        {
            // A fixed label followed by the period and the signature.
            return TextStore.message_desk_14() + high_ma_length + GetSignature();
        }


        public override string GetSeriesDescr(int indexSeries)
        {
            // Descriptions reuse the same three texts as GetSeriesName.
            if (indexSeries == 0) { return TextStore.message_desk_16(); }
            if (indexSeries == 1) { return TextStore.message_desk_17(); }
            if (indexSeries == 2) { return TextStore.message_desk_18(); }
            // Indices outside 0 to 2 get an empty string, here and in the two lookups below.
            return "";
        }

        public override string GetSeriesName(int indexSeries)
        {
            if (indexSeries == 0) { return TextStore.message_desk_16(); }
            if (indexSeries == 1) { return TextStore.message_desk_17(); }
            if (indexSeries == 2) { return TextStore.message_desk_18(); }
            return "";
        }

        public override string GetSeriesShortName(int indexSeries)
        {
            // Short names use their own three texts, separate from the full names.
            if (indexSeries == 0) { return TextStore.message_desk_19(); }
            if (indexSeries == 1) { return TextStore.message_desk_20(); }
            if (indexSeries == 2) { return TextStore.message_desk_21(); }
            return "";
        }


        public override string Name
        {
            get
            {
                return TextStore.message_desk_13();
            }
        }
    }
}
