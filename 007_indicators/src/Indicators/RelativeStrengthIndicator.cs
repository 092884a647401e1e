/*
 * Computes one oscillator series from a source series by calling mi once per bar and passing
 * running gain and loss values by ref, and shows two constant level series (defaults 30 and 70)
 * beside it. OnLoadingAccomplished walks all bars and keeps two copies of those running values:
 * after the last bar and just before it. OnNewSeriesData recomputes only the newest bar from the
 * before-last copy, and OnNextBar promotes the latest values into that copy when a bar closes.
 * Series index 0 carries the computed values.
 */
namespace Indicators
{
    using core.components;
    using core.utils;
    using interfaces;
    using interfaces.settings;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    internal partial class RelativeStrengthIndicator : AbstractIndicator
    {
        /// <summary>
        /// Running state as it stood before the newest bar was processed; every tick restarts from
        /// it.
        /// </summary>
        private double previousAverageGain;
        private double previousAverageLoss;
        /// <summary>
        /// Running state after the newest bar; OnNextBar copies it into the previous pair.
        /// </summary>
        private double averageGain;
        private double averageLoss;
        /// <summary>
        /// Default 14; in live updates, any bar whose index is below it gets NaN.
        /// </summary>
        private int period = 14;
        private IDoubleArray lowerLevelSeries;
        private int upperLevel = 70;
        private IDoubleArray upperLevelSeries;
        private int lowerLevel = 30;

        internal RelativeStrengthIndicator(IDataCacheAccessControl e) : base(1, e)
        {
            // Both level series are created once at maximum capacity and registered through
            // AddSeries; their LastValue is rewritten after loading and on each new bar.
            this.lowerLevelSeries = (IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
            this.lowerLevelSeries.LastValue = this.lowerLevel;
            base.AddSeries(this.lowerLevelSeries);
            this.upperLevelSeries = (IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
            this.upperLevelSeries.LastValue = this.upperLevel;
            base.AddSeries(this.upperLevelSeries);
        }

        public override bool CheckSettings(ICloneable settings)
        {
            return (settings is ThreeValueSettings);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                this.CheckDataProvider(sender, TextStore.ReadText2542x42());
                int seriesIndex = base.SourceSeries[0].getSeriesIndex();
                int seriesLength = sender.SeriesLength;
                List<long> barOpenTimes = new List<long>(seriesLength);
                List<long> barCloseTimes = new List<long>(seriesLength);
                List<double> values = new List<double>(seriesLength);
                double gain = 0.0;
                double loss = 0.0;
                double previousGain = 0.0;
                double previousLoss = 0.0;
                for (int i = 0; i < seriesLength; i++)
                {
                    barOpenTimes.Add(sender.GetBarOpenTime(i));
                    barCloseTimes.Add(sender.GetBarCloseTime(i));
                    // The snapshot is taken just before the last bar is processed, so it reflects
                    // bars 0 to n − 2. Example: with 100 bars it is taken at i = 99 before mi
                    // runs; with one bar it stays 0; with none, all four values stay 0.
                    if (i == (seriesLength - 1))
                    {
                        previousLoss = loss;
                        previousGain = gain;
                    }
                    // Unlike OnNewSeriesData, this passes every bar through mi, including those
                    // below period.
                    double value = this.mi(sender, seriesIndex, i, this.period, ref gain, ref loss);
                    values.Add(value);
                }
                this.averageLoss = loss;
                this.averageGain = gain;
                this.previousAverageLoss = previousLoss;
                this.previousAverageGain = previousGain;
                List<List<double>> lists = new List<List<double>>();
                lists.Add(values);
                this.SetSeries(lists, barOpenTimes, barCloseTimes);
                // Written after SetSeries, so changed UpperLevel or LowerLevel settings appear
                // once loading completes.
                this.upperLevelSeries.LastValue = this.upperLevel;
                this.lowerLevelSeries.LastValue = this.lowerLevel;
            }
            base.OnLoadingAccomplished(sender);
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                this.CheckDataProvider(sender, TextStore.ReadText2814x30());
                int seriesIndex = base.SourceSeries[0].getSeriesIndex();
                int index = sender.SeriesLength - 1;
                // Example with period 14: index 13 gets NaN and index 14 is the first bar computed
                // live.
                if (index >= this.period)
                {
                    // Restoring the before-bar state first means repeated ticks in one bar
                    // recompute from the same base instead of applying that bar's change twice.
                    this.averageLoss = this.previousAverageLoss;
                    this.averageGain = this.previousAverageGain;
                    double value = this.mi(sender, seriesIndex, index, this.period, ref this.averageGain, ref this.averageLoss);
                    this.SetData(index, 0, value);
                }
                else
                {
                    base.SetData(index, 0, double.NaN);
                }
            }
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            // Has to happen before the new bar's first tick: the finished bar's state becomes the
            // base that OnNewSeriesData restores.
            this.previousAverageGain = this.averageGain;
            this.previousAverageLoss = this.averageLoss;
            base.OnNextBar(sender);
            // Set after the base call so the level series carry the current levels at their newest
            // position.
            this.upperLevelSeries.LastValue = this.upperLevel;
            this.lowerLevelSeries.LastValue = this.lowerLevel;
        }

        public override bool PlaceInNewWindow
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Only index 0 has a label; GetSeriesName and GetSeriesShortName return the same text, and
        /// every other index gets an empty string.
        /// </summary>
        public override string GetSeriesDescr(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return TextStore.ReadText2702x8();
            }
            return "";
        }

        public override string GetSeriesName(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return TextStore.ReadText2702x8();
            }
            return "";
        }

        public override string GetSeriesShortName(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return TextStore.ReadText2702x8();
            }
            return "";
        }

        /// <summary>
        /// Index 0 is white, 2 is red, and every other index, including 1, is green.
        /// </summary>
        public override Color GetSeriesColor(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return Color.White;
            }
            if (indexSeries == 2)
            {
                return Color.Red;
            }
            return Color.Green;
        }

        /// <summary>
        /// Index 0 uses style 0; every other index uses style 1.
        /// </summary>
        public override int GetSeriesStyle(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return 0;
            }
            return 1;
        }

        public override string ToString()
        {
            return (TextStore.ι() + this.period + base.GetSignature());
        }

        public override string Name
        {
            get
            {
                return TextStore.θ();
            }
        }

        public override string Description
        {
            get
            {
                return TextStore.η();
            }
        }

        public override ICloneable Settings
        {
            get
            {
                ThreeValueSettings settings = new ThreeValueSettings();
                settings.setDataProviderName((SeriesObject)base.SourceSeries[0].Clone());
                settings.setSignature(base.Signature);
                settings.Period(this.period);
                settings.UpperLevel(this.upperLevel);
                settings.LowerLevel(this.lowerLevel);
                return settings;
            }
            set
            {
                // Other setting types are ignored. Fields change under the lock the handlers use,
                // and new levels reach the level series only when OnLoadingAccomplished or
                // OnNextBar writes them.
                ThreeValueSettings settings = value as ThreeValueSettings;
                if (settings != null)
                {
                    lock (this)
                    {
                        base.SetDataProvider(0, settings.getDataProviderName());
                        base.Signature = settings.getSignature();
                        this.period = settings.Period();
                        this.upperLevel = settings.UpperLevel();
                        this.lowerLevel = settings.LowerLevel();
                    }
                    base.Recalculate();
                }
            }
        }
    }
}
