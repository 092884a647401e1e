/*
 * Builds an indicator with two computed series, produced for each bar by SeriesMath.ov from one
 * source series over a window of period bars, plus three flat level series. The Settings setter
 * applies a LevelSettings3 under lock(this) and then calls Recalculate. OnLoadingAccomplished
 * rebuilds the whole history in one pass. OnNewSeriesData refreshes only the newest bar, and
 * OnNextBar extends the level series by one value. The same lock(this) guards the settings and
 * both computation paths.
 */
namespace Indicators
{
    internal partial class LevelBandsIndicator : core.components.AbstractIndicator
    {
        private core.utils.IDoubleArray highSeries;
        private core.utils.IDoubleArray midSeries;
        private core.utils.IDoubleArray lowSeries;

        /// <summary>
        /// Accepts only LevelSettings3 instances, which is the type the Settings setter casts to.
        /// </summary>
        public override bool CheckSettings(System.ICloneable settings)
        {
            return settings is LevelSettings3;
        }

        public override System.ICloneable Settings
        {
            get
            {
                // A new settings object is built on every read, and the source series is cloned.
                // Changing the returned object therefore does not touch this indicator until it is
                // assigned back through the setter.
                LevelSettings3 settings = new LevelSettings3();
                settings.setDataProviderName((interfaces.SeriesObject)SourceSeries[0].Clone());
                settings.setSignature(Signature);
                settings.alt(period);
                settings.alv(highLevel);
                settings.alx(midLevel);
                settings.alz(lowLevel);
                return settings;
            }
            set
            {
                // Any other type is ignored without an exception, and no recalculation follows.
                LevelSettings3 settings = value as LevelSettings3;
                if (settings != null)
                {
                    lock (this)
                    {
                        SetDataProvider(0, settings.getDataProviderName());
                        Signature = settings.getSignature();
                        period = settings.als();
                        akn(settings.alu());
                        ako(settings.alw());
                        akp(settings.aly());
                    }
                    // Runs after the lock is released, so the recalculation is not nested inside
                    // this lock.
                    Recalculate();
                }
            }
        }


        public override string ToString()
        {
            return TextStore.ы() + period + GetSignature();
        }

        public override string Description
        {
            get { return TextStore.ъ(); }
        }

        public override bool PlaceInNewWindow
        {
            get { return true; }
        }

        /// <summary>
        /// Only indices 0 and 1, the two computed series, get text; every other index returns an
        /// empty string.
        /// </summary>
        public override string GetSeriesDescr(int indexSeries)
        {
            if (indexSeries == 0)
                return TextStore.ReadText2702x8();
            if (indexSeries == 1)
                return TextStore.ReadText3654x12();
            return "";
        }

        public override string GetSeriesName(int indexSeries)
        {
            if (indexSeries == 0)
                return TextStore.ReadText2702x8();
            if (indexSeries == 1)
                return TextStore.ReadText3654x12();
            return "";
        }

        public override string GetSeriesShortName(int indexSeries)
        {
            if (indexSeries == 0)
                return TextStore.ReadText2702x8();
            if (indexSeries == 1)
                return TextStore.щ();
            return "";
        }

        /// <summary>
        /// Indices 2 to 4 cover the three level series added in the constructor. Any index above 4
        /// falls back to the base class colour.
        /// </summary>
        public override System.Drawing.Color GetSeriesColor(int indexSeries)
        {
            if (indexSeries == 0)
                return System.Drawing.Color.White;
            if (indexSeries == 1)
                return System.Drawing.Color.Brown;
            if (indexSeries == 4)
                return System.Drawing.Color.Red;
            if (indexSeries == 3)
                return System.Drawing.Color.Orange;
            if (indexSeries == 2)
                return System.Drawing.Color.Green;
            return base.GetSeriesColor(indexSeries);
        }

        /// <summary>
        /// The two computed series use style 0, and every higher index, including the level series,
        /// uses style 1.
        /// </summary>
        public override int GetSeriesStyle(int indexSeries)
        {
            if (indexSeries == 0)
                return 0;
            if (indexSeries == 1)
                return 0;
            return 1;
        }

        public override string Name
        {
            get { return TextStore.ш(); }
        }

        /// <summary>
        /// With these defaults, no value is computed for bars 0 to 24, and bar 25 is the first to
        /// get one.
        /// </summary>
        private int period = 25;
        private int highLevel = 70;
        private int midLevel = 50;
        private int lowLevel = 30;

        /// <summary>
        /// The 2 passed to the base class matches the two computed series. The level arrays are
        /// added after them in low, mid, high order, and each is seeded with the same value as its
        /// field default.
        /// </summary>
        internal LevelBandsIndicator(interfaces.IDataCacheAccessControl aControl)
            : base(2, aControl)
        {
            lowSeries = (core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(System.Double), core.Const.MAX_SERIES_CAPACITY, true);
            lowSeries.LastValue = 30;
            AddSeries(lowSeries);
            midSeries = (core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(System.Double), core.Const.MAX_SERIES_CAPACITY, true);
            midSeries.LastValue = 50;
            AddSeries(midSeries);
            highSeries = (core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(System.Double), core.Const.MAX_SERIES_CAPACITY, true);
            highSeries.LastValue = 70;
            AddSeries(highSeries);
        }

        /// <summary>
        /// Each level series gets one new value per bar. LastValue is assigned again after
        /// base.OnNextBar, so the newest slot holds the current levels whatever the base call left
        /// there.
        /// </summary>
        public override void OnNextBar(interfaces.IDataCacheAccessProvider sender)
        {
            highSeries.Add(highLevel);
            midSeries.Add(midLevel);
            lowSeries.Add(lowLevel);
            base.OnNextBar(sender);
            highSeries.LastValue = highLevel;
            lowSeries.LastValue = lowLevel;
            midSeries.LastValue = midLevel;
        }

        public override void OnNewSeriesData(interfaces.IDataCacheAccessProvider sender, long timePoint)
        {
            interfaces.IDataCacheAccessProvider source;
            int inputSeriesIndex;
            int lastNonEmptyIndex;
            double k, d;
            lock (this)
            {
                source = (interfaces.IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());
                inputSeriesIndex = SourceSeries[0].getSeriesIndex();
                // Only the newest bar is computed here; earlier bars keep the values from the last
                // full rebuild.
                lastNonEmptyIndex = SeriesLength - 1;
                // The window needs period earlier bars. With period 25 and SeriesLength 25, index
                // 24 takes the NaN branch, while SeriesLength 26 gives index 25 and a computed
                // value.
                if (lastNonEmptyIndex >= period)
                {
                    SeriesMath.ov(source, inputSeriesIndex, lastNonEmptyIndex, period, out k, out d);
                    SetData(lastNonEmptyIndex, 0, k);
                    SetData(lastNonEmptyIndex, 1, d);
                }
                else
                {
                    // NaN marks a bar with too little history, so the newest slot never keeps a
                    // stale value.
                    SetData(lastNonEmptyIndex, 0, double.NaN);
                    SetData(lastNonEmptyIndex, 1, double.NaN);
                }
            }
            // Called outside the lock, after both values for the bar are written.
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(interfaces.IDataCacheAccessProvider sender)
        {
            interfaces.IDataCacheAccessProvider source;
            int size;
            int inputSeriesIndex;
            System.Collections.Generic.List<long> openTime;
            System.Collections.Generic.List<long> closeTime;
            System.Collections.Generic.List<double> k;
            System.Collections.Generic.List<double> d;
            int i;
            double kValue, dValue;
            System.Collections.Generic.List<System.Collections.Generic.List<double>> result;
            lock (this)
            {
                source = (interfaces.IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());
                // The bar count is read from sender, while prices and bar times are read from the
                // provider that CheckDataProvider returned.
                size = sender.SeriesLength;
                inputSeriesIndex = SourceSeries[0].getSeriesIndex();
                openTime = new System.Collections.Generic.List<long>(size);
                closeTime = new System.Collections.Generic.List<long>(size);
                k = new System.Collections.Generic.List<double>(size);
                d = new System.Collections.Generic.List<double>(size);
                // Builds both computed series and the bar times together, one entry per bar, so
                // every list ends with exactly size entries and their indices stay aligned.
                for (i = 0; i < size; i++)
                {
                    openTime.Add(source.GetBarOpenTime(i));
                    closeTime.Add(source.GetBarCloseTime(i));
                    // Uses the same threshold as OnNewSeriesData, so a full rebuild and a live
                    // update give the same NaN prefix of period bars.
                    if (i >= period)
                    {
                        SeriesMath.ov(source, inputSeriesIndex, i, period, out kValue, out dValue);
                        k.Add(kValue);
                        d.Add(dValue);
                    }
                    else
                    {
                        k.Add(double.NaN);
                        d.Add(double.NaN);
                    }
                }
                // The order of the lists sets the series order: k becomes series 0 and d becomes
                // series 1.
                result = new System.Collections.Generic.List<System.Collections.Generic.List<double>>();
                result.Add(k);
                result.Add(d);
                SetSeries(result, openTime, closeTime);
                // SetSeries replaces the series contents, so the level values are written again
                // afterwards to keep the current levels on the newest bar.
                highSeries.LastValue = highLevel;
                midSeries.LastValue = midLevel;
                lowSeries.LastValue = lowLevel;
            }
            base.OnLoadingAccomplished(sender);
        }
    }
}
