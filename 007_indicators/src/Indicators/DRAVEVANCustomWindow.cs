/*
 * Builds one output series from the source bars. Each bar's volume times (open minus close) is
 * kept in a side array. After the first m_LevelCount bars, each output is recalculated from that
 * array, seeded with the previous output. OnLoadingAccomplished rebuilds everything, OnNextBar
 * adds a slot, and OnNewSeriesData fills the last bar. The Settings setter and both data handlers
 * run under lock(this).
 */
using core;
using core.utils;
using core.components;
using interfaces;

namespace Indicators
{
    partial class SeriesIndicator : AbstractIndicator
    {
        /// <summary>
        /// Holds the per-bar vol*(open-close) values, with the same indexing as the output series,
        /// so a position means the same bar in both.
        /// </summary>
        private core.utils.IDoubleArray m_Resistance;

        public override bool CheckSettings(System.ICloneable settings)
        {
            return settings is StepShiftSettings;
        }
        public override System.ICloneable Settings
        {
            get
            {
                StepShiftSettings res = new StepShiftSettings();
                res.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                res.setSignature(this.Signature);
                res.LevelType = m_LevelType;
                res.LevelCount = m_LevelCount;
                return res;
            }
            // Any value that is not a StepShiftSettings is ignored. Recalculate runs after the
            // lock is released, once the new source, signature and level fields are in place.
            set
            {
                StepShiftSettings s = value as StepShiftSettings;
                if (s != null)
                {
                    lock (this)
                    {
                        this.SetDataProvider(0, s.getDataProviderName());
                        this.Signature = s.getSignature();
                        m_LevelType = s.LevelType;
                        m_LevelCount = s.LevelCount;
                    }
                    this.Recalculate();
                }
            }
        }
        public override string ToString()
        {
            return TextStore.ReadTitleText() + m_LevelCount + this.GetSignature();
        }

        public override string Description
        {
            get { return TextStore.ε(); }
        }
        public override string Name
        {
            get { return TextStore.δ(); }
        }

        public override bool PlaceInNewWindow
        {
            get { return true; }
        }
        public override int GetSeriesStyle(int indexSeries)
        {
            return 5;
        }
        private int m_LevelType = 1;
        private int m_LevelCount = 5;

        internal SeriesIndicator(interfaces.IDataCacheAccessControl accessControl)
            : base(1, accessControl)
        {
            m_Resistance = (core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(double), Const.MAX_SERIES_CAPACITY, false);
        }
        /// <summary>
        /// Используется при поступлении новой котировки (обновлении текущей)
        /// </summary>
        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            // Keeps m_Resistance at one slot per bar, so OnNewSeriesData can write at SeriesLength
            // - 1. The NaN stays until that position is written.
            m_Resistance.Add(double.NaN);
            base.OnNextBar(sender);
        }
        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                IDataCacheAccessProvider s = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());
                int count = SeriesLength;

                double open, close, vol;
                int pos = count - 1;

                GetSourceSeriesValue(s, pos, out open, out close, out vol);

                // This is positive when the bar closed below its open: volume 100, open 10.5 and
                // close 10.2 give 100 * 0.3 = 30.
                double val = vol * (open - close);
                m_Resistance[pos] = val;

                // With the default m_LevelCount of 5, positions 1 to 4 get NaN and positions 6 and
                // above get a value. At position 0 and at exactly 5, neither branch runs, so this
                // bar's output is not set here.
                if (pos > 0 && pos < m_LevelCount)
                {
                    this.SetData(pos, double.NaN);
                }
                else if (pos > m_LevelCount)
                {
                    // The output already at pos - 1 is passed to RecalcAverage as the seed, so
                    // each new value builds on the one before it.
                    double prev = SeriesMath.GetValue((IDataCacheAccessProvider)this, 0, pos - 1);
                    double Recalvg = SeriesMath.RecalcAverage(m_Resistance, pos, m_LevelCount, prev);
                    this.SetData(pos, Recalvg);
                }
            }
            base.OnNewSeriesData(sender, timePoint);
        }
        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                // Works on local lists and swaps them in at the end, so the whole output is
                // written by a single SetSeries call.
                IDataCacheAccessProvider s = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());
                int count = sender.SeriesLength;
                System.Collections.Generic.List<long> OpenTimeOut = new System.Collections.Generic.List<long>(count);
                System.Collections.Generic.List<long> CloseTimeOut = new System.Collections.Generic.List<long>(count);
                System.Collections.Generic.List<double> ResistanceOut = new System.Collections.Generic.List<double>(count);
                System.Collections.Generic.List<double> Recalvg = new System.Collections.Generic.List<double>(count);

                double open, close, vol;

                // The first m_LevelCount bars, or all of them if there are fewer, get a side value
                // but a NaN output. For example, 3 bars with a level of 5 leave every output NaN
                // and skip the second loop.
                for (int i = 0; i < m_LevelCount && i < count; i++)
                {
                    OpenTimeOut.Add(s.GetBarOpenTime(i));
                    CloseTimeOut.Add(s.GetBarCloseTime(i));
                    GetSourceSeriesValue(s, i, out open, out close, out vol);
                    ResistanceOut.Add(vol * (open - close));
                    Recalvg.Add(double.NaN);
                }

                for (int i = m_LevelCount; i < count; i++)
                {
                    OpenTimeOut.Add(s.GetBarOpenTime(i));
                    CloseTimeOut.Add(s.GetBarCloseTime(i));
                    GetSourceSeriesValue(s, i, out open, out close, out vol);

                    ResistanceOut.Add(vol * (open - close));
                    // When i equals m_LevelCount, the seed is the NaN added by the first loop.
                    // Later bars use the value added one step earlier.
                    double retval = SeriesMath.GetValue(Recalvg, i - 1);
                    double outval = SeriesMath.RecalcAverage(ResistanceOut, i, m_LevelCount, retval);
                    Recalvg.Add(outval);
                }
                // m_Resistance is replaced only after both loops, so its length matches the
                // rebuilt output for later OnNewSeriesData calls.
                m_Resistance.Clear();
                m_Resistance.AddRange(ResistanceOut);
                SetSeries(Recalvg, OpenTimeOut, CloseTimeOut);
            }
            base.OnLoadingAccomplished(sender);
        }
    }
}
