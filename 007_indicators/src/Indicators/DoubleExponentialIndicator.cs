/*
 * Turns one source series into a derived series: SeriesMath.ov runs over the source, then again
 * with the same startBar and shift over that first result, and each output bar is 2 × first −
 * second. OnLoadingAccomplished computes every bar and keeps the last startBar values of both
 * passes in emaSeries and emaOfEmaSeries. OnNextBar opens a NaN slot in each, and OnNewSeriesData
 * rewrites the newest bar. Those two fields are assigned only by OnLoadingAccomplished, so it must
 * run before either update handler.
 */
namespace Indicators
{
    using controls.settings;
    using core.components;
    using core.utils;
    using interfaces;
    using interfaces.settings;
    using System;
    using System.Collections.Generic;

    internal class DoubleExponentialIndicator : AbstractIndicator
    {
        /// <summary>
        /// Passed to every SeriesMath.ov call and also used as the number of trailing values kept
        /// per pass; the constructor sets it to 50.
        /// </summary>
        private int startBar;
        private int shift = 1;
        private IDoubleArray emaSeries;
        private IDoubleArray emaOfEmaSeries;

        internal DoubleExponentialIndicator(IDataCacheAccessControl e) : base(1, e)
        {
            this.startBar = 0x32;
        }

        public override bool CheckSettings(ICloneable settings)
        {
            return (settings is PeriodSettings5);
        }

        public override string ToString()
        {
            return (TextStore.ξ() + this.startBar + base.GetSignature());
        }

        public override string Description
        {
            get
            {
                return TextStore.ν();
            }
        }

        public override string Name
        {
            get
            {
                return TextStore.μ();
            }
        }

        public override ICloneable Settings
        {
            get
            {
                PeriodSettings5 settings = new PeriodSettings5();
                settings.setDataProviderName((SeriesObject)base.SourceSeries[0].Clone());
                settings.setSignature(base.Signature);
                settings.aew(this.shift);
                settings.aev(this.startBar);
                return settings;
            }
            set
            {
                PeriodSettings5 settings = value as PeriodSettings5;
                if (settings != null)
                {
                    // The update handlers take the same lock, so they never read a new startBar
                    // together with an old shift; Recalculate runs after the lock is released.
                    lock (this)
                    {
                        base.SetDataProvider(0, settings.getDataProviderName());
                        base.Signature = settings.getSignature();
                        this.shift = settings.aew();
                        this.startBar = settings.aev();
                    }
                    base.Recalculate();
                }
            }
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider provider = (IDataCacheAccessProvider)base.CheckDataProvider(sender, TextStore.ReadText2542x42());
                int seriesIndex = base.SourceSeries[0].getSeriesIndex();
                int seriesLength = sender.SeriesLength;
                List<long> barOpenTimes = new List<long>(seriesLength);
                List<long> barCloseTimes = new List<long>(seriesLength);
                List<double> emaValues = new List<double>(seriesLength);
                // The lists start empty, yet the loops below index both passes up to seriesLength
                // − 1, so each pass must leave at least that many values.
                SeriesMath.ov(provider, seriesIndex, 0, seriesLength, this.startBar, this.shift, emaValues, barOpenTimes, barCloseTimes);
                List<double> emaOfEmaValues = new List<double>(seriesLength);
                SeriesMath.ov(emaValues, 0, emaValues.Count, this.startBar, this.shift, emaOfEmaValues, (List<long>)null, (List<long>)null);
                IDoubleArray emaTail = (IDoubleArray)Helper.CreateArray(typeof(double), this.startBar, false);
                IDoubleArray emaOfEmaTail = (IDoubleArray)Helper.CreateArray(typeof(double), this.startBar, false);
                // Keeps the last startBar values, or all of them when the history is shorter: 120
                // bars with startBar 50 copies indices 70 to 119, while 30 bars start at index 0
                // and copy all 30.
                int index = seriesLength - this.startBar;
                if (index < 0)
                {
                    index = 0;
                }
                while (index < seriesLength)
                {
                    emaTail.Add(emaValues[index]);
                    emaOfEmaTail.Add(emaOfEmaValues[index++]);
                }
                // Runs only after the tails are copied, because it overwrites emaValues in place
                // and the tails must keep first-pass values. Example: first 10.0 and second 9.0
                // give 11.0.
                for (int i = 0; i < seriesLength; i++)
                {
                    emaValues[i] = (2.0 * emaValues[i]) - emaOfEmaValues[i];
                }
                this.SetSeries(emaValues, barOpenTimes, barCloseTimes);
                this.emaSeries = emaTail;
                this.emaOfEmaSeries = emaOfEmaTail;
            }
            base.OnLoadingAccomplished(sender);
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                IDataCacheAccessProvider provider = (IDataCacheAccessProvider)base.CheckDataProvider(sender, TextStore.ReadText2814x30());
                int seriesIndex = base.SourceSeries[0].getSeriesIndex();
                // Previous values are read at Count − 2, which this method never writes, so
                // several ticks within one bar all start from the completed bar instead of from
                // each other's results.
                int index = sender.SeriesLength - 1;
                double previous = SeriesMath.ov(this.emaSeries, this.emaSeries.Count - 2);
                this.emaSeries.LastValue = SeriesMath.ov(provider, seriesIndex, index, this.startBar, this.shift, previous);
                previous = SeriesMath.ov(this.emaOfEmaSeries, this.emaOfEmaSeries.Count - 2);
                // Must follow the emaSeries update, because it reads the value just written at
                // Count − 1.
                this.emaOfEmaSeries.LastValue = SeriesMath.ov(this.emaSeries, this.emaSeries.Count - 1, this.startBar, this.shift, previous);
                this.SetData(index, ((2.0 * this.emaSeries.LastValue) - this.emaOfEmaSeries.LastValue));
            }
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            // The new NaN slot becomes LastValue for the coming ticks, and the completed bar moves
            // to Count − 2.
            this.emaSeries.Add(double.NaN);
            this.emaOfEmaSeries.Add(double.NaN);
            base.OnNextBar(sender);
        }
    }
}
