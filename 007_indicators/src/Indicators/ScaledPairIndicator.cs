/*
 * Produces two smoothed output series from a pair of adjusted prices per bar. ComputeDiff yields a
 * factor and two prices. The first price is scaled up by factor*factorA and the second is scaled
 * down by factor*factorB, and each adjusted series is then smoothed with the configured window and
 * moving-average method. OnLoadingAccomplished rebuilds everything from the full history and
 * installs the raw arrays firstValues and secondValues. OnNextBar then appends a NaN slot to both
 * arrays, and OnNewSeriesData fills that slot and updates the last output bar.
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
    using System.Threading;
    using utils;

    internal partial class ScaledPairIndicator : AbstractIndicator
    {
        private int windowSize;
        private int maMethod;
        /// <summary>
        /// Raw adjusted prices before smoothing. These arrays are replaced on each full load and
        /// extended by one slot per new bar.
        /// </summary>
        private IDoubleArray firstValues;
        private IDoubleArray secondValues;

        public override bool CheckSettings(ICloneable settings) => 
            (settings is ThresholdSettings3);

        public override ICloneable Settings
        {
            get
            {
                ThresholdSettings3 local1 = new ThresholdSettings3();
                local1.setDataProviderName(this.SourceSeries[0].Clone() as SeriesObject);
                local1.setSignature(this.Signature);
                local1.WindowSize(this.windowSize);
                local1.MaMethod(this.maMethod);
                local1.FactorA(this.factorA);
                local1.FactorB(this.factorB);
                return local1;
            }
            set
            {
                ThresholdSettings3 local1 = value as ThresholdSettings3;
                if (local1 != null)
                {
                    // The provider, signature, window, method and factors are updated together
                    // under the lock, and Recalculate is called after the lock is released.
                    lock (this)
                    {
                        base.SetDataProvider(0, local1.getDataProviderName());
                        this.Signature = local1.getSignature();
                        this.windowSize = local1.WindowSize();
                        this.maMethod = local1.MaMethod();
                        this.factorA = local1.FactorA();
                        this.factorB = local1.FactorB();
                    }
                    this.Recalculate();
                }
            }
        }

        public override string ToString()
        {
            return (TextStore.ScaledPairTitle() + this.windowSize + this.GetSignature());
        }

        public override string Description =>
            TextStore.ScaledPairDescription();

        /// <summary>
        /// Index 0 is the first output series and 1 is the second. Any other index yields an empty
        /// string, as in the two methods below.
        /// </summary>
        public override string GetSeriesDescr(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return TextStore.ScaledPairFirstSeriesName();
            }
            if (indexSeries == 1)
            {
                return TextStore.ScaledPairSecondSeriesName();
            }
            return "";
        }

        public override string GetSeriesName(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return TextStore.ScaledPairFirstSeriesName();
            }
            if (indexSeries == 1)
            {
                return TextStore.ScaledPairSecondSeriesName();
            }
            return "";
        }

        public override string GetSeriesShortName(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return TextStore.ScaledPairFirstShortName();
            }
            if (indexSeries == 1)
            {
                return TextStore.ScaledPairSecondShortName();
            }
            return "";
        }

        public override int GetSeriesStyle(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return 6;
            }
            return 0;
        }

        /// <summary>
        /// Alpha 170 of 255 makes the line partly transparent. The same colour is returned for
        /// every series index.
        /// </summary>
        public override Color GetSeriesColor(int indexSeries) =>
            Color.FromArgb(170, 0x39, 0x42, 0x94);

        public override string Name =>
            TextStore.ScaledPairName();

        private double factorA;
        private double factorB;

        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            // The placeholder slots are appended before the base handler runs, so the next
            // OnNewSeriesData call writes LastValue into the new bar's slot rather than the
            // previous one.
            this.firstValues.Add(double.NaN);
            this.secondValues.Add(double.NaN);
            base.OnNextBar(sender);
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                double firstPrice;
                double secondPrice;
                IDataCacheAccessProvider provider = (IDataCacheAccessProvider) base.CheckDataProvider(sender, TextStore.ReadText2814x30());
                int index = sender.SeriesLength - 1;
                this.SourceSeries[0].getSeriesIndex();
                // Example: with factor 0.1, factorA 2 and factorB 1, a first price of 100 becomes
                // 100 * 1.2 = 120 and a second price of 50 becomes 50 * 0.9 = 45.
                double factor = this.ComputeDiff(provider, index, out firstPrice, out secondPrice);
                this.firstValues.LastValue = firstPrice * (1.0 + (factor * this.factorA));
                this.secondValues.LastValue = secondPrice * (1.0 - (factor * this.factorB));
                // Smoothing starts only once index reaches windowSize; earlier bars get NaN in
                // both outputs.
                if (index >= this.windowSize)
                {
                    // The output already stored for the previous bar is passed to
                    // SeriesMath.Calculate as a seed, along with the raw array, its last position,
                    // the window and the method.
                    double previous = SeriesMath.Calculate((IDataCacheAccessProvider) this, 0, index - 1);
                    double value = SeriesMath.Calculate(this.firstValues, this.firstValues.Count - 1, this.windowSize, this.maMethod, previous);
                    this.SetData(index, 0, value);
                    previous = SeriesMath.Calculate((IDataCacheAccessProvider) this, 1, index - 1);
                    value = SeriesMath.Calculate(this.secondValues, this.secondValues.Count - 1, this.windowSize, this.maMethod, previous);
                    this.SetData(index, 1, value);
                }
                else
                {
                    this.SetData(index, 1, double.NaN);
                    this.SetData(index, 0, double.NaN);
                }
            }
            // The base handler is called outside the lock.
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider provider = (IDataCacheAccessProvider) base.CheckDataProvider(sender, TextStore.ReadText2542x42());
                this.SourceSeries[0].getSeriesIndex();
                int seriesLength = sender.SeriesLength;
                List<long> barOpenTimeLine = new List<long>(seriesLength);
                List<long> barCloseTimeLine = new List<long>(seriesLength);
                List<double> bufer = new List<double>(seriesLength);
                List<double> list = new List<double>(seriesLength);
                // These arrays are created with windowSize as their size argument and become
                // firstValues and secondValues once loading finishes.
                IDoubleArray barH = (IDoubleArray) Helper.CreateArray(typeof(double), this.windowSize, false);
                IDoubleArray secondBars = (IDoubleArray) Helper.CreateArray(typeof(double), this.windowSize, false);
                for (int i = 0; i < seriesLength; i++)
                {
                    double price;
                    double secondPrice;
                    barOpenTimeLine.Add(provider.GetBarOpenTime(i));
                    barCloseTimeLine.Add(provider.GetBarCloseTime(i));
                    // Each bar gets the same adjustment as in OnNewSeriesData. Each adjusted price
                    // goes both to a raw array kept for later updates and to a full-length list
                    // used for smoothing.
                    double factor = this.ComputeDiff(provider, i, out price, out secondPrice);
                    price *= 1.0 + (factor * this.factorA);
                    secondPrice *= 1.0 - (factor * this.factorB);
                    barH.Add(price);
                    bufer.Add(price);
                    secondBars.Add(secondPrice);
                    list.Add(secondPrice);
                }
                RecalcArgs args = new RecalcArgs(null);
                args.Bufer = bufer;
                // SmoothFirstSeries processes the first list on a worker thread while the second
                // list is smoothed here into bufer1, using the same window and method.
                SeparateThread.QueueUserWorkItem(new WaitCallback(this.SmoothFirstSeries), args);
                List<double> bufer1 = new List<double>(seriesLength);
                SeriesMath.Calculate(list, 0, list.Count, this.windowSize, this.maMethod, bufer1, null, null);
                // The wait on Complete must come before args.Bufer is read. Without it, the first
                // output could be taken while the worker is still producing it.
                args.Complete.WaitOne();
                List<List<double>> series = new List<List<double>>();
                series.Add(args.Bufer);
                series.Add(bufer1);
                base.SetSeries(series, barOpenTimeLine, barCloseTimeLine);
                // The raw arrays are swapped in after SetSeries and still under the lock, so later
                // incremental updates continue from the freshly loaded history.
                this.firstValues = barH;
                this.secondValues = secondBars;
            }
            base.OnLoadingAccomplished(sender);
        }
    }
}
