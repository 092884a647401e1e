/*
 * Produces one indicator series from a single source series, drawn in its own chart pane, with
 * each bar's value taken from CalculateValue over a window of windowLength bars. Settings travel
 * as SimpleSettings: reading them snapshots the source series, signature and param1, and writing
 * them swaps these under the object lock and then recalculates. OnLoadingAccomplished rebuilds the
 * whole series from loaded bars, while OnNewSeriesData fills only the newest bar. Both handlers
 * write while holding the lock and call the base handler after releasing it.
 */
using core.components;
using interfaces;

namespace Indicators{




    partial class WindowedIndicator:AbstractIndicator
    {
        /// <summary>
        /// Bar count passed to CalculateValue and shown in ToString; Settings reads and writes
        /// param1 but never changes this value.
        /// </summary>
        private int windowLength = 28;

        public override bool CheckSettings(System.ICloneable settings)
        {
            return settings is SimpleSettings;
        }

        public override System.ICloneable Settings
        {
            get
            {
                SimpleSettings _settings = new SimpleSettings();
                // copy source series;
                _settings.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                _settings.setSignature(Signature);
                _settings.param1 = this.param1;
                return _settings;
            }
            set
            {
                SimpleSettings _settings = value as SimpleSettings;
                // Settings of any other type are silently ignored and no recalculation happens,
                // matching the type test in CheckSettings.
                if (_settings != null)
                {
                    // Provider, signature and param1 change together under the same lock the data
                    // handlers take, so a handler never sees a partial update; Recalculate runs
                    // after the lock is released.
                    lock (this)
                    {
                        // change DataProvider at first place;
                        SetDataProvider(0, _settings.getDataProviderName());
                        // now copy signature;
                        this.Signature = _settings.getSignature();
                        // now copy calculation settings;
                        this.param1 = _settings.param1;
                    }
                    // recalculate indicator;
                    Recalculate();
                }
            }
        }

        public override bool PlaceInNewWindow
        {
            get { return true; }
        }

        public override string ToString()
        {
            return TextStore.ReadText306x8() + windowLength + GetSignature();
        }


        public override string Description
        {
            get { return TextStore.ReadText82x48(); }
        }

        public override string Name
        {
            get
            {
                return TextStore.Һ();
            }
        }

        internal WindowedIndicator(IDataCacheAccessControl sourceDataCache) : base(1, sourceDataCache)
        {
        }



        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                IDataCacheAccessProvider sourceProvider = CheckDataProvider(sender, TextStore.ReadText2814x30());
                // The newest bar is the last index of the sender's series, and serieIndex picks
                // which source series CalculateValue reads.
                int barIndex = sender.SeriesLength - 1;
                int serieIndex = SourceSeries[0].getSeriesIndex();
                // With windowLength 28, bars 0 to 27 get NaN and bar 28, the first with 28 bars
                // before it, gets the first computed value.
                if (barIndex >= windowLength)
                {
                    double value = CalculateValue(sourceProvider, serieIndex, barIndex, windowLength);
                    SetData(barIndex, value);
                }
                else
                {
                    SetData(barIndex, double.NaN);
                }
            }
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider sourceProvider = CheckDataProvider(sender, TextStore.ReadText2542x42());
                int serieIndex = SourceSeries[0].getSeriesIndex();
                int length = sender.SeriesLength;
                System.Collections.Generic.List<long> openTimes = new System.Collections.Generic.List<long>(length);
                System.Collections.Generic.List<long> closeTimes = new System.Collections.Generic.List<long>(length);
                System.Collections.Generic.List<double> values = new System.Collections.Generic.List<double>(length);
                // This loop calls CalculateValue for every bar, including those below
                // windowLength, so early values here are whatever CalculateValue returns for a
                // short history.
                for (int barIndex = 0; barIndex < length; barIndex++)
                {
                    openTimes.Add(sourceProvider.GetBarOpenTime(barIndex));
                    closeTimes.Add(sourceProvider.GetBarCloseTime(barIndex));
                    double value = CalculateValue(sourceProvider, serieIndex, barIndex, windowLength);
                    values.Add(value);
                }
                // The three lists are aligned by bar index and replace the series in one call.
                this.SetSeries(values, openTimes, closeTimes);
            }
            base.OnLoadingAccomplished(sender);
        }


    }
}
