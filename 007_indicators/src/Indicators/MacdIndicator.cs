/*
 * Computes a two-series indicator from one source series through three chained stages: source to
 * fast_ema_, fast_ema_ to slow_ema_, slow_ema_ to macd_, each stage calling SeriesMath.ov with
 * fast_period_ and slow_period_. Output series 0 is the percentage change of the macd_ stage from
 * its value on the prior bar, and output series 1 is SeriesMath.ov applied to series 0 with
 * signal_period_ and smoothing_period_. OnLoadingAccomplished rebuilds both outputs over the whole
 * source, OnNextBar appends NaN slots to the three buffers, and OnNewSeriesData then fills the
 * last slot using each buffer's value one bar back. The settings setter and both recalculation
 * paths lock the same object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using interfaces;
using core.components;
using core.utils;


namespace Indicators {
    internal partial class MacdIndicator : AbstractIndicator
    {
        private int fast_period_ = 12;
        private int slow_period_;
        private int signal_period_ = 9;
        private int smoothing_period_;
        /// <summary>
        /// Buffers for the three chained stages, read at Count - 2 for the prior bar and written
        /// through LastValue for the current bar.
        /// </summary>
        private IDoubleArray fast_ema_;
        private IDoubleArray slow_ema_;
        private IDoubleArray macd_;

        /// <summary>
        /// The base receives 2, matching output indices 0 and 1 answered by the GetSeries methods;
        /// the array built here starts with LastValue 0.
        /// </summary>
        internal MacdIndicator(IDataCacheAccessControl control)
            : base(2, control)
        {
            SetPeriod(12);
            IDoubleArray series = (IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
            series.LastValue = 0d;
            AddSeries(series);
        }

        public override bool CheckSettings(ICloneable settings)
        {
            // Only BarRangeSettings passes; the Settings setter likewise ignores any other type
            // without changing state.
            return settings is BarRangeSettings;
        }

        public override ICloneable Settings
        {
            get
            {
                // A new object is built on each read, with the source series cloned, so editing
                // the returned settings does not touch this indicator until it is assigned back.
                // slow_period_ travels through MaMethod and smoothing_period_ through
                // SignalMethod, and the setter reads them back the same way.
                BarRangeSettings settings = new BarRangeSettings();
                settings.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                settings.setSignature(Signature);
                settings.Period(fast_period_);
                settings.MaMethod(slow_period_);
                settings.SignalPeriod(signal_period_);
                settings.SignalMethod(smoothing_period_);
                return settings;
            }
            set
            {
                BarRangeSettings settings = value as BarRangeSettings;
                if (settings != null)
                {
                    // Holding the lock lets the update handlers, which lock the same object, see
                    // either the old settings or all of the new ones.
                    lock (this)
                    {
                        SetDataProvider(0, settings.getDataProviderName());
                        Signature = settings.getSignature();
                        SetPeriod(settings.Period());
                        slow_period_ = settings.MaMethod();
                        signal_period_ = settings.SignalPeriod();
                        smoothing_period_ = settings.SignalMethod();
                    }
                    // Recalculate runs only after every field has been replaced.
                    Recalculate();
                }
            }
        }

        public override string ToString()
        {
            return TextStore.ReadText1662x8() + fast_period_ + GetSignature();
        }

        public override string Description
        {
            get { return TextStore.ReadText2206x50(); }
        }

        public override string Name
        {
            get { return TextStore.ReadText1660x10(); }
        }

        public override bool PlaceInNewWindow
        {
            get { return true; }
        }

        public override string GetSeriesDescr(int indexSeries)
        {
            if (indexSeries == 0)
                return TextStore.ReadText2702x8();
            if (indexSeries == 1)
                return TextStore.ReadText2592x12();
            return "";
        }

        public override string GetSeriesName(int indexSeries)
        {
            if (indexSeries == 0)
                return TextStore.ReadText2702x8();
            if (indexSeries == 1)
                return TextStore.ReadText2592x12();
            return "";
        }

        public override string GetSeriesShortName(int indexSeries)
        {
            if (indexSeries == 0)
                return TextStore.ReadText2702x8();
            if (indexSeries == 1)
                return TextStore.ReadText2340x6();
            return "";
        }

        /// <summary>
        /// Any index other than 0 or 1 falls back to DimGray.
        /// </summary>
        public override Color GetSeriesColor(int indexSeries)
        {
            if (indexSeries == 0)
                return Color.White;
            if (indexSeries == 1)
                return Color.Tomato;
            return Color.DimGray;
        }

        public override int GetSeriesStyle(int indexSeries)
        {
            if (indexSeries == 0)
                return 6;
            if (indexSeries == 1)
                return 0;
            return 1;
        }

        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            // One NaN slot per buffer for the new bar; OnNewSeriesData overwrites it through
            // LastValue and reads the bar before it at Count - 2.
            fast_ema_.Add(double.NaN);
            slow_ema_.Add(double.NaN);
            macd_.Add(double.NaN);
            base.OnNextBar(sender);
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                IDataCacheAccessProvider provider = CheckDataProvider(sender, TextStore.ReadText2814x30());
                int seriesIndex = SourceSeries[0].getSeriesIndex();
                // The length comes from sender, while the values are read from the provider
                // returned by CheckDataProvider.
                int last = sender.SeriesLength - 1;

                // Each stage takes its own value one bar back as previous and passes it to
                // SeriesMath.ov together with the preceding stage's newest value.
                double previous = SeriesMath.ov(fast_ema_, fast_ema_.Count - 2);
                double current = SeriesMath.ov(provider, seriesIndex, last, fast_period_, slow_period_, previous);
                fast_ema_.LastValue = current;

                previous = SeriesMath.ov(slow_ema_, slow_ema_.Count - 2);
                current = SeriesMath.ov(fast_ema_, fast_ema_.Count - 1, fast_period_, slow_period_, previous);
                slow_ema_.LastValue = current;

                // This previous is both the seed for the macd_ stage and the base of the
                // percentage below.
                previous = SeriesMath.ov(macd_, macd_.Count - 2);
                current = SeriesMath.ov(slow_ema_, slow_ema_.Count - 1, fast_period_, slow_period_, previous);
                macd_.LastValue = current;

                // A previous of zero or NaN fails this test, since comparisons with NaN are false,
                // so no division by zero happens and the bar gets NaN. Example: previous 2.0 and
                // current 2.1 give 100 * 0.1 / 2.0 = 5.
                if (Math.Abs(previous) > 0d)
                    SetData(last, 0, 100d * (current - previous) / previous);
                else
                    SetData(last, 0, double.NaN);

                // Series 1 is seeded by reading this indicator's series 0 one bar back.
                previous = SeriesMath.ov(this, 0, last - 1);
                SetData(last, 1, SeriesMath.ov(this, 0, last, signal_period_, smoothing_period_, previous));
            }
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider provider = CheckDataProvider(sender, TextStore.ReadText2542x42());
                int seriesIndex = SourceSeries[0].getSeriesIndex();
                int length = sender.SeriesLength;
                // Only the last fast_period_ + 1 bars are kept in the buffers; for example, length
                // 100 and fast_period_ 12 give start 87, so indices 87 to 99 go in, 13 values.
                // Short histories clamp start to 0.
                int start = length - 1 - fast_period_;
                if (start < 0)
                    start = 0;

                List<long> dates = new List<long>(length);
                List<long> times = new List<long>(length);
                List<double> values = new List<double>(length);
                List<double> smoothed = new List<double>(length);

                // Only this first call fills dates and times; the later calls pass null for both.
                SeriesMath.ov(provider, seriesIndex, 0, length, fast_period_, slow_period_, values, dates, times);
                fast_ema_.Clear();
                for (int i = start; i < length; i++)
                    fast_ema_.Add(values[i]);

                SeriesMath.ov(values, 0, length, fast_period_, slow_period_, smoothed, null, null);
                for (int i = start; i < length; i++)
                    slow_ema_.Add(smoothed[i]);

                // values is cleared and reused to hold the third stage's output.
                values.Clear();
                SeriesMath.ov(smoothed, 0, length, fast_period_, slow_period_, values, null, null);
                for (int i = start; i < length; i++)
                    macd_.Add(values[i]);

                // previous starts as NaN, so index 0 always becomes NaN. current is read before
                // values[i] is overwritten, so previous keeps the stage value rather than the
                // percentage, which matches the incremental formula in OnNewSeriesData.
                double previous = double.NaN;
                for (int i = 0; i < length; i++)
                {
                    double current = values[i];
                    if (Math.Abs(previous) > 0d)
                        values[i] = 100d * (current - previous) / previous;
                    else
                        values[i] = double.NaN;
                    previous = current;
                }

                // smoothed is reused for output series 1, computed from the percentages.
                smoothed.Clear();
                SeriesMath.ov(values, 0, length, signal_period_, smoothing_period_, smoothed, null, null);

                // The list order sets the output indices: values becomes series 0 and smoothed
                // becomes series 1.
                List<List<double>> series = new List<List<double>>();
                series.Add(values);
                series.Add(smoothed);
                SetSeries(series, dates, times);
            }
            base.OnLoadingAccomplished(sender);
        }
    }
}
