/*
 * Turns one source series into an oscillator of the form (x − ppr) / (0.015 × summed |ppr − t| /
 * aqp) and draws it in its own window beside two constant level bands. OnLoadingAccomplished
 * builds the whole series in one pass over the loaded history. OnNewSeriesData recomputes only the
 * last bar, and OnNextBar extends the band arrays as bars open. The Settings setter replaces the
 * provider, signature, aqp, aqq and aqr under the same lock the handlers take, then calls
 * Recalculate outside it.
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
    internal partial class CciIndicator : AbstractIndicator
    {

        #region Public Interface

	    /// <summary>
	    /// Constant-level series drawn with the oscillator; their values come only from the
	    /// constructor, OnNextBar and OnLoadingAccomplished, never from prices.
	    /// </summary>
	    private IDoubleArray upperBand;
	    private IDoubleArray lowerBand;
        /// <summary>
        /// Defaults; upperLevel and lowerLevel are what OnNextBar and OnLoadingAccomplished write
        /// into the bands.
        /// </summary>
        private int period = 13;
        private int upperLevel = 100;
        private int lowerLevel = -100;

        /// <summary>
        /// Check if the specified argument is a valid indicator setting
        /// </summary>
        /// <param name="settings">indicator external setting representation</param>
        public override bool CheckSettings(ICloneable settings)
        {
            // Only DifferenceSettings passes; the Settings setter ignores any other object through
            // its as-cast and null check.
            return settings is DifferenceSettings;
        }
        /// <summary>
        /// external settings of the indicator
        /// </summary>
        public override ICloneable Settings
        {
            get
            {
                DifferenceSettings a = new DifferenceSettings();
                a.setDataProviderName(SourceSeries[0].Clone() as SeriesObject);
                a.setSignature(Signature);
                a.Period(aqp);
                a.UpperLevel(aqq);
                a.LowerLevel(aqr);
                return a;
            }
            set
            {

                DifferenceSettings a = value as DifferenceSettings;
                if (a == null) return;
                // Taking the handlers' lock keeps a handler from running between the assignments
                // and seeing a mix of old and new settings.
                lock (this)
                {
                    SetDataProvider(0, a.getDataProviderName());
                    Signature = a.getSignature();
                    aqp = a.Period();
                    aqq = a.UpperLevel();
                    aqr = a.LowerLevel();
                }
                // Runs after the lock is released.
                Recalculate();
            }
        }
        /// <summary>
        /// Returns a display name for the indicator
        /// </summary>
        public override string ToString()
        {
            return TextStore.ϊ() + aqp + GetSignature();
        }
        /// <summary>
        /// Returns a short description of the indicator
        /// </summary>
        public override string Description
        {
            get
            {
                return TextStore.ω();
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
        /// Returns color of the ith series
        /// </summary>
        public override Color GetSeriesColor(int indexSeries)
        {
            // Index 0 is the oscillator line; indices 1 and 2 are the band series, which the
            // constructor adds lower band first, then upper.
            switch (indexSeries)
            {
                case 0:
                    return Color.White;
                case 2:
                    return Color.Red;
                case 1:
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
                return TextStore.ψ();
            }
        }
        /// <summary>
        /// Initializes a new instance of the CciIndicator class.
        /// </summary>
        internal CciIndicator(IDataCacheAccessControl dc) : base(1, dc)
        {
            // Each band is seeded with its level (−100 and +100) before being registered, so it
            // has a value before any bar arrives.
            lowerBand = Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true) as IDoubleArray;
            lowerBand.LastValue = -100d;
            AddSeries(lowerBand);
            upperBand = Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true) as IDoubleArray;
            upperBand.LastValue = 100d;
            AddSeries(upperBand);
        }

        #endregion

        #region Event handling
        /// <summary>
        /// Would be called by DataProvider after the reload of history of the selected time frame <see cref="AbstractIndicator.SetTimeFrame"/>
        /// or after the next bar started
        /// </summary>
        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            // The bands get a new entry before the base class moves to the next bar, and LastValue
            // is written again afterwards so the newest point carries the level.
            upperBand.Add(upperLevel);
            lowerBand.Add(lowerLevel);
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
                // Only the last bar is recomputed; earlier values stay as OnLoadingAccomplished or
                // earlier calls left them.
                int end = SeriesLength - 1;
                int start = kc(provider);
                // Requires at least two bars; with one or none nothing is written for this call.
                if (end > 0)
                {
                    int period = aqp;
                    int p = end;
                    double amh = 0;
                    double x = provider.GetSeriesValue(end, start);
                    double ppr = SeriesMath.ow(provider, start, end, aqp);
                    // Sums |ppr − t| over at most aqp values; ov receives p by reference, so the
                    // loop ends after aqp passes or once p, as ov leaves it, is no longer
                    // positive.
                    while (period > 0 && p > 0)
                    {
                        double t = SeriesMath.ov(provider, start, ref p);
                        amh = amh + Math.Abs(ppr - t);
                        period--;
                    }
                    // Example: aqp = 13 and a summed deviation of 130 give 0.015 × 130 / 13 =
                    // 0.15; with x − ppr = 15 the stored value is 15 / 0.15 = 100.
                    amh = 0.015 * amh / aqp;
                    // A zero sum, or a NaN one, fails this test, so the bar gets NaN instead of a
                    // division by zero.
                    if (amh > 0)
                        SetData(end, 0, (x - ppr) / amh);
                    else
                        SetData(end, 0, Double.NaN);
                }
            }
            // Called after the lock is released, once the new value has been written.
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
                // The length comes from sender, while the values are read from the provider
                // returned by CheckDataProvider.
                int len = sender.SeriesLength;
                int start = kc(provider);
                List<long> openTime = new List<long>(len);
                List<long> closeTime = new List<long>(len);
                List<double> amh = new List<double>(len);
                List<double> x = new List<double>(len);
                // oz fills x, openTime and closeTime; the loop below reads x[p] by bar index.
                SeriesMath.oz(provider, start, 0, len, aqp, x, openTime, closeTime);
                // The first aqp bars have too little history and get NaN, which keeps list index
                // equal to bar index. With aqp = 13, bars 0–12 are NaN and bar 13 is the first
                // computed value.
                for (int i = 0; i < aqp; i++)
                    amh.Add(double.NaN);
                for (int p = aqp; p < len; p++)
                {
                    double pmp = provider.GetSeriesValue(p, start);
                    double ppr = x[p];

                    int period = aqp;
                    int q = p;
                    double amhq = 0;
                    // Same deviation loop as OnNewSeriesData, run once per bar, so the pass costs
                    // roughly len × aqp reads.
                    while (period > 0 && q > 0)
                    {
                        double t = SeriesMath.ov(provider, start, ref q);
                        amhq = amhq + Math.Abs(ppr - t);
                        period--;
                    }
                    amhq = 0.015 * amhq / aqp;
                    if (amhq > 0)
                        amh.Add((pmp - ppr) / amhq);
                    else
                        amh.Add(double.NaN);

                }
                // Only the oscillator goes through SetSeries; the bands are refreshed through
                // LastValue just below.
                List<List<double>> series = new List<List<double>>();
                series.Add(amh);
                SetSeries(series, openTime, closeTime);
                upperBand.LastValue = upperLevel;
                lowerBand.LastValue = lowerLevel;
            }
            base.OnLoadingAccomplished(sender);
        }

        #endregion Event handling
    }
}
