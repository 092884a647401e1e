/*
 * Computes an oscillator from a source series: each bar's change from the previous bar and the
 * absolute value of that change are smoothed, output series 0 is 100 times the smoothed change
 * divided by the smoothed absolute change, and output series 1 is derived from series 0 using the
 * signal settings. OnLoadingAccomplished builds both outputs from the whole history and keeps its
 * working arrays as rolling state. OnNextBar appends a NaN slot to each rolling array, and
 * OnNewSeriesData overwrites that slot and recomputes only the newest bar. Two extra series carry
 * the upperLevel and lowerLevel values. Settings are copied in under the same lock as the
 * computations, followed by a full recalculation.
 */
namespace Indicators {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using core.components;
    using core.utils;
    using interfaces.settings;
    using utils;

    internal partial class ChangeIndicator: AbstractIndicator {
        /// <summary>
        /// Window for the first smoothing pass in OnNewSeriesData, and the size given to the raw
        /// change arrays built on full load.
        /// </summary>
        private int firstPeriod;
        private int firstParam = 1;
        /// <summary>
        /// Window for the second smoothing pass, and the size given to each RecalcRequest working
        /// array.
        /// </summary>
        private int secondPeriod;
        private int secondParam = 1;
        /// <summary>
        /// Signal settings, used both when the whole signal series is built on load and when its
        /// newest value is updated.
        /// </summary>
        private int signalPeriod = 7;
        private int signalParam = 1;
        /// <summary>
        /// Level values, 25 and -25, written into the level series after every full load and every
        /// new bar.
        /// </summary>
        private int upperLevel = 0x19;
        private IDoubleArray upperLevelSeries;
        private int lowerLevel = -0x19;
        private IDoubleArray lowerLevelSeries;
        /// <summary>
        /// Rolling state for incremental updates. changes, changesSmoothed, absChanges and
        /// absChangesSmoothed are assigned only in OnLoadingAccomplished, so OnNextBar and
        /// OnNewSeriesData depend on a full load having run first.
        /// </summary>
        private IDoubleArray changes;
        private IDoubleArray changesSmoothed;
        private IDoubleArray changesDoubleSmoothed;
        private IDoubleArray absChanges;
        private IDoubleArray absChangesSmoothed;
        private IDoubleArray absChangesDoubleSmoothed;
        /// <summary>
        /// The 2 passed to the base matches the two value lists, ratio and signal, that
        /// OnLoadingAccomplished hands to SetSeries.
        /// </summary>
        internal ChangeIndicator(interfaces.IDataCacheAccessControl accessControl) : base(2, accessControl)
        {
            this.aqg = 0x19;
            this.aqi = 13;
            // Created here so the double-smoothed arrays exist before any load, and a full load
            // replaces them. OnNewSeriesData reads slots 0 and 1 of these arrays.
            this.changesDoubleSmoothed = (IDoubleArray) Helper.CreateArray(typeof(double), 2, false);
            this.absChangesDoubleSmoothed = (IDoubleArray) Helper.CreateArray(typeof(double), 2, false);
            // The level series use the maximum capacity, and their starting values equal the
            // upperLevel and lowerLevel defaults.
            this.lowerLevelSeries = (IDoubleArray) Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
            this.lowerLevelSeries.LastValue = -25.0;
            this.AddSeries(this.lowerLevelSeries);
            this.upperLevelSeries = (IDoubleArray) Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
            this.upperLevelSeries.LastValue = 25.0;
            this.AddSeries(this.upperLevelSeries);
        }

        public override string Description
        {
            get
            {
                return TextStore.Ё();
            }
        }

        public override bool PlaceInNewWindow
        {
            get
            {
                return true;
            }
        }

        public override string Name
        {
            get
            {
                return TextStore.ώ();
            }
        }

        public override ICloneable Settings
        {
            set
            {
                // Settings of any other type are ignored and trigger no recalculation.
                // CheckSettings accepts the same single type.
                MultiPeriodSettings cm2 = value as MultiPeriodSettings;
                if (cm2 != null) {
                    lock (this) {
                        this.SetDataProvider(0, cm2.getDataProviderName());
                        this.Signature = cm2.getSignature();
                        this.aqg = cm2.FirstPeriod();
                        this.aqh = cm2.FirstMethod();
                        this.aqi = cm2.SecondPeriod();
                        this.aqj = cm2.SecondMethod();
                        this.aqk = cm2.SignalPeriod();
                        this.aql = cm2.SignalMethod();
                        this.aqm = cm2.UpperLevel();
                        this.aqn = cm2.LowerLevel();
                    }
                    base.Recalculate();
                }
            }
            get
            {
                MultiPeriodSettings cm2 = new MultiPeriodSettings();
                // The returned settings hold a clone of the first source series object, not the
                // instance this indicator keeps.
                cm2.setDataProviderName((interfaces.SeriesObject) base.SourceSeries[0].Clone());
                cm2.setSignature(base.Signature);
                cm2.FirstPeriod(this.aqg);
                cm2.FirstMethod(this.aqh);
                cm2.SecondPeriod(this.aqi);
                cm2.SecondMethod(this.aqj);
                cm2.SignalPeriod(this.aqk);
                cm2.SignalMethod(this.aql);
                cm2.UpperLevel(this.aqm);
                cm2.LowerLevel(this.aqn);
                return cm2;
            }
        }

        public override bool CheckSettings(ICloneable settings)
        {
            return (settings is MultiPeriodSettings);
        }

        /// <summary>
        /// Series 0 keeps the base color, series 2 is green, and series 1 and every other index are
        /// red.
        /// </summary>
        public override Color GetSeriesColor(int indexSeries)
        {
            if (indexSeries == 0) {
                return base.GetSeriesColor(indexSeries);
            }
            if (indexSeries == 1) {
                return Color.Red;
            }
            if (indexSeries == 2) {
                return Color.Green;
            }
            return Color.Red;
        }

        /// <summary>
        /// Only series 0 and 1 get text. Every other index, such as the level series, gets an empty
        /// string. GetSeriesName and GetSeriesShortName follow the same rule.
        /// </summary>
        public override string GetSeriesDescr(int indexSeries)
        {
            string sc = "";
            if (indexSeries == 0) {
                return TextStore.ReadText2702x8();
            }
            if (indexSeries == 1) {
                return TextStore.ReadText2592x12();
            }
            return sc;
        }

        public override string GetSeriesName(int indexSeries)
        {
            string sc = "";
            if (indexSeries == 0) {
                return TextStore.ReadText2702x8();
            }
            if (indexSeries == 1) {
                return TextStore.ReadText2592x12();
            }
            return sc;
        }

        public override string GetSeriesShortName(int indexSeries)
        {
            string sc = "";
            if (indexSeries == 0) {
                return TextStore.ReadText2702x8();
            }
            if (indexSeries == 1) {
                return TextStore.ReadText2340x6();
            }
            return sc;
        }

        /// <summary>
        /// Returns style code 6 for series 0, 0 for series 1 and 1 for every other index.
        /// </summary>
        public override int GetSeriesStyle(int indexSeries)
        {
            if (indexSeries == 0) {
                return 6;
            }
            if (indexSeries == 1) {
                return 0;
            }
            return 1;
        }

        public override void OnNextBar(interfaces.IDataCacheAccessProvider sender)
        {
            // One NaN slot per rolling array reserves room for the new bar. OnNewSeriesData then
            // writes it through LastValue and reads the slot before it as the prior bar's value.
            this.changes.Add(double.NaN);
            this.changesSmoothed.Add(double.NaN);
            this.changesDoubleSmoothed.Add(double.NaN);
            this.absChanges.Add(double.NaN);
            this.absChangesSmoothed.Add(double.NaN);
            this.absChangesDoubleSmoothed.Add(double.NaN);
            base.OnNextBar(sender);
            // These are written after base.OnNextBar, so the level values are refreshed once the
            // base has handled the new bar.
            this.upperLevelSeries.LastValue = (double) this.upperLevel;
            this.lowerLevelSeries.LastValue = (double) this.lowerLevel;
        }

        public override void OnLoadingAccomplished(interfaces.IDataCacheAccessProvider sender)
        {
            lock (this) {
                interfaces.IDataCacheAccessProvider provider = (interfaces.IDataCacheAccessProvider) this.CheckDataProvider(sender, TextStore.ReadText2542x42());
                int seriesIndex = this.SourceSeries[0].getSeriesIndex();
                int count = sender.SeriesLength;
                // The lists are presized to the bar count, because exactly one entry per bar is
                // added.
                List<long> openTimes = new List<long>(count);
                List<long> closeTimes = new List<long>(count);
                List<double> changeList = new List<double>(count);
                List<double> absChangeList = new List<double>(count);
                // The raw change arrays become the rolling changes and absChanges arrays, so their
                // size matches the firstPeriod window used when they are read later.
                IDoubleArray changeArray = (IDoubleArray) Helper.CreateArray(typeof(double), this.firstPeriod, false);
                IDoubleArray absChangeArray = (IDoubleArray) Helper.CreateArray(typeof(double), this.firstPeriod, false);
                // Starting from NaN makes bar 0's change NaN, so the first output value is always
                // NaN.
                double previousValue = double.NaN;
                for (int i = 0; i < count; i++) {
                    openTimes.Add(provider.GetBarOpenTime(i));
                    closeTimes.Add(provider.GetBarCloseTime(i));
                    double seriesValue = provider.GetSeriesValue(i, seriesIndex);
                    double change = seriesValue - previousValue;
                    // NaN < 0 is false, so a NaN change stays NaN here instead of becoming 0. For
                    // a value of 10 followed by 7, change is -3 and absChange is 3.
                    double absChange = (change < 0.0) ? -change : change;
                    changeList.Add(change);
                    changeArray.Add(change);
                    absChangeList.Add(absChange);
                    absChangeArray.Add(absChange);
                    previousValue = seriesValue;
                }
                // The absolute changes are smoothed on a pool thread while the signed changes run
                // on this thread. Each request has its own list and working array, so the two runs
                // share no buffer.
                RecalcRequest absRequest = new RecalcRequest();
                absRequest.Bufer = absChangeList;
                absRequest.WorkingArray = (IDoubleArray) Helper.CreateArray(typeof(double), this.secondPeriod, false);
                SeparateThread.QueueUserWorkItem(new WaitCallback(this.SmoothChanges), absRequest);
                RecalcRequest changeRequest = new RecalcRequest();
                changeRequest.Bufer = changeList;
                changeRequest.WorkingArray = (IDoubleArray) Helper.CreateArray(typeof(double), this.secondPeriod, false);
                this.SmoothChanges(changeRequest);
                // This wait must come before the loop below reads absChangeList. Without it, the
                // loop could read values SmoothChanges has not finished with.
                absRequest.Complete.WaitOne();
                IDoubleArray lastChanges = (IDoubleArray) Helper.CreateArray(typeof(double), 2, false);
                IDoubleArray lastAbsChanges = (IDoubleArray) Helper.CreateArray(typeof(double), 2, false);
                List<double> first = new List<double>();
                // Both lists are read after SmoothChanges has run on them. Every value is also
                // pushed into the two-slot arrays, so they end holding the last bar's values.
                for (int j = 0; j < count; j++) {
                    double changeValue = changeList[j];
                    double absChangeValue = absChangeList[j];
                    lastChanges.Add(changeValue);
                    lastAbsChanges.Add(absChangeValue);
                    // If either value is NaN the ratio is NaN. If absChangeValue is zero the ratio
                    // is 0. For example, change 3 and absChange 4 give 100 * 3 / 4 = 75.
                    if (double.IsNaN(changeValue) || double.IsNaN(absChangeValue)) {
                        first.Add(double.NaN);
                    }
                    else if (absChangeValue > 0.0) {
                        first.Add(100.0 * changeValue / absChangeValue);
                    }
                    else {
                        first.Add(0.0);
                    }
                }
                List<double> second = new List<double>();
                // The signal list is filled by SeriesMath.ov from the whole ratio list using the
                // signal settings. No time lists are passed.
                SeriesMath.ov(first, 0, first.Count, this.signalPeriod, this.signalParam, second, (List<long>) null, (List<long>) null);
                List<List<double>> values = new List<List<double>>();
                values.Add(first);
                values.Add(second);
                this.SetSeries(values, openTimes, closeTimes);
                // The working arrays are swapped in only after SetSeries, still under the lock, so
                // OnNewSeriesData never sees a half-built state.
                this.changes = changeArray;
                this.changesSmoothed = changeRequest.WorkingArray;
                this.changesDoubleSmoothed = lastChanges;
                this.absChanges = absChangeArray;
                this.absChangesSmoothed = absRequest.WorkingArray;
                this.absChangesDoubleSmoothed = lastAbsChanges;
                this.upperLevelSeries.LastValue = (double) this.upperLevel;
                this.lowerLevelSeries.LastValue = (double) this.lowerLevel;
            }
            base.OnLoadingAccomplished(sender);
        }

        public override void OnNewSeriesData(interfaces.IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this) {
                interfaces.IDataCacheAccessProvider provider = (interfaces.IDataCacheAccessProvider) this.CheckDataProvider(sender, TextStore.ReadText2814x30());
                int seriesIndex = this.SourceSeries[0].getSeriesIndex();
                // Only the newest bar is recomputed. index - 1 addresses the prior bar in both the
                // source and this indicator's own series.
                int index = sender.SeriesLength - 1;
                double seriesValue = provider.GetSeriesValue(index, seriesIndex);
                double previous = SeriesMath.ov(provider, seriesIndex, index - 1);
                double change = seriesValue - previous;
                this.changes.LastValue = change;
                // The element at Count - 2 is the prior bar's first-pass value, just before the
                // slot OnNextBar appended.
                previous = this.changesSmoothed[this.changesSmoothed.Count - 2];
                this.changesSmoothed.LastValue = SeriesMath.ov(this.changes, this.changes.Count - 1, this.firstPeriod, this.firstParam, previous);
                // Slot 0 supplies the prior double-smoothed value and slot 1 is overwritten with
                // the current one. Repeated updates within one bar therefore always start from the
                // same prior value.
                this.changesDoubleSmoothed[1] = SeriesMath.ov(this.changesSmoothed, this.changesSmoothed.Count - 1, this.secondPeriod, this.secondParam, this.changesDoubleSmoothed[0]);
                this.absChanges.LastValue = Math.Abs(change);
                previous = this.absChangesSmoothed[this.absChangesSmoothed.Count - 2];
                this.absChangesSmoothed.LastValue = SeriesMath.ov(this.absChanges, this.absChanges.Count - 1, this.firstPeriod, this.firstParam, previous);
                this.absChangesDoubleSmoothed[1] = SeriesMath.ov(this.absChangesSmoothed, this.absChangesSmoothed.Count - 1, this.secondPeriod, this.secondParam, this.absChangesDoubleSmoothed[0]);
                double smoothedChange = this.changesDoubleSmoothed[1];
                double smoothedAbsChange = this.absChangesDoubleSmoothed[1];
                // If either smoothed value is NaN, both outputs for this bar become NaN and the
                // signal is not advanced.
                if (double.IsNaN(smoothedAbsChange) || double.IsNaN(smoothedChange)) {
                    this.SetData(index, 0, double.NaN);
                    this.SetData(index, 1, double.NaN);
                }
                else {
                    double ratio = 0.0;
                    // A zero smoothed absolute change leaves the ratio at 0. For example, 2 over 8
                    // gives 25.
                    if (smoothedAbsChange > 0.0) {
                        ratio = (100.0 * smoothedChange) / smoothedAbsChange;
                    }
                    this.SetData(index, 0, ratio);
                    // The signal uses the prior bar's signal value from series 1, and series 0 at
                    // index, which must be written by the SetData call above first.
                    previous = SeriesMath.ov((interfaces.IDataCacheAccessProvider) this, 1, index - 1);
                    double data = SeriesMath.ov((interfaces.IDataCacheAccessProvider) this, 0, index, this.signalPeriod, this.signalParam, previous);
                    this.SetData(index, 1, data);
                }
            }
            base.OnNewSeriesData(sender, timePoint);
        }

        public override string ToString()
        {
            // The text includes the values of aqg and aqi, followed by the signature.
            return (TextStore.Ђ() + this.aqg + TextStore.ReadText4448x2() + this.aqi + this.GetSignature());
        }

        /// <summary>
        /// Carries one list to smooth, through the inherited Bufer, plus the working array that is
        /// kept afterwards as rolling smoothing state.
        /// </summary>
        private class RecalcRequest: interfaces.RecalcArgs
        {
            private IDoubleArray workingArray;

            internal IDoubleArray WorkingArray
            {
                get { return this.workingArray; }
                set { this.workingArray = value; }
            }

            /// <summary>
            /// A null provider is passed to the base because the request carries its data in Bufer
            /// and WorkingArray.
            /// </summary>
            internal RecalcRequest() : base((interfaces.IDataCacheAccessProvider) null)
            {
            }
        }
    }
}
