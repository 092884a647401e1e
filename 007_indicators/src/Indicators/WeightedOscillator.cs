/*
 * Computes a bounded oscillator. For each bar it takes four values from afr and records a gain
 * when h1 is above h2 and a loss when v2 is above v1. It combines each over a window with
 * SeriesMath helpers and outputs gain / (gain + loss), which stays within 0..1 when both combined
 * parts are non-negative. OnLoadingAccomplished rebuilds the whole output and the gain and loss
 * buffers in one pass. After that, OnNextBar appends placeholder slots and OnNewSeriesData fills
 * only the newest bar from those buffers, while two flat level series are kept at the thresholds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using core.utils;
using core.components;
using interfaces;
using interfaces.settings;

namespace Indicators
{
    internal partial class WeightedOscillator : AbstractIndicator
    {
        #region Const series values
        /// <summary>
        /// Upper threshold of the 'market condition' oscillator
        /// </summary>
        private double upperValue = 0.7;

        /// <summary>
        /// Lower threshold of the 'market condition' oscillator
        /// </summary>
        private double lowerValue = 0.3;
        #endregion

        #region Members
        /// <summary>
        /// Number of the considered bars
        /// </summary>
        private int period = 14;
        #endregion

        #region Level series
        /// <summary>
        /// Upper level line
        /// </summary>
        private IDoubleArray upperSeries;

        /// <summary>
        /// Lower level line
        /// </summary>
        private IDoubleArray lowerSeries;
        #endregion

        #region Internal temporary series
        /// <summary>
        /// Raw per-bar gain and loss buffers, indexed like the output series; they are never passed
        /// to AddSeries, so they are not drawn.
        /// </summary>
        private IDoubleArray gainSeries;
        private IDoubleArray lossSeries;
        #endregion

        #region IIndicator Members

        internal WeightedOscillator(IDataCacheAccessControl storage)
            : base(1, storage)
        {
            // The false flag is used for the two internal buffers and true for the two level
            // series registered with AddSeries; the level lines are seeded with the same 0.3 and
            // 0.7 held by the threshold fields.
            gainSeries = (IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, false);
            lossSeries = (IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, false);
            lowerSeries        = (IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
            lowerSeries.LastValue = 0.3;
            AddSeries(lowerSeries);
            upperSeries          = (IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
            upperSeries.LastValue = 0.7;
            AddSeries(upperSeries);
        }
        /// <summary>
        /// Only ParameterSettings instances are accepted; any other type, or null, returns false.
        /// </summary>
        public override bool CheckSettings(System.ICloneable settings)
        {
            return settings is ParameterSettings;
        }

        public override System.ICloneable Settings
        {
            get
            {
                // Built fresh on every read, with the first source series cloned, so changing the
                // returned object does not affect the indicator until it is assigned back.
                ParameterSettings settings = new ParameterSettings();
                settings.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                settings.setSignature(this.Signature);
                settings.Period(IndicatorAccessors.era(this));
                settings.UpperLevel(IndicatorAccessors.erb(this));
                settings.LowerLevel(ate);
                return settings;
            }
            set
            {
                // Anything that is not ParameterSettings, including null, is silently ignored and
                // triggers no recalculation.
                ParameterSettings settings = value as ParameterSettings;

                if (settings != null)
                {
                    lock (this)
                    {
                        SetDataProvider(0, settings.getDataProviderName());
                        Signature = settings.getSignature();
                        IndicatorAccessors.eti(this, settings.Period());
                        IndicatorAccessors.etm(this, settings.UpperLevel());
                        ate = settings.LowerLevel();
                    }
                    // Recalculate runs only after the lock is released.
                    Recalculate();
                }
            }
        }
        public override string ToString()
        {
            return string.Concat(TextStore.ReadText488x6(), IndicatorAccessors.erl(this), GetSignature());
        }

        /*                 STATIC                 */
        public override string Description
        {
            get { return TextStore.ReadText4984x58(); }
        }

        public override string Name
        {
            get { return TextStore.ҳ(); }
        }

        public override bool PlaceInNewWindow
        {
            get { return true; }
        }
        #endregion

        public override Color GetSeriesColor(int indexSeries)
        {
            // Index 0 is the oscillator line, white with style 0; index 2 is red and every other
            // index is green, all with style 1.
            if (indexSeries == 0) return Color.White;
            else if (indexSeries == 2) return Color.Red;
            return Color.Green;
        }
        public override int GetSeriesStyle(int indexSeries)
        {
            if (indexSeries == 0) return 0;
            return 1;
        }

        #region IDataCalculateListener Members

        public override void OnNextBar(interfaces.IDataCacheAccessProvider sender)
        {
            // NaN slots keep the buffers the same length as the output until OnNewSeriesData fills
            // them; the levels are set again after base.OnNextBar so their newest entries hold the
            // thresholds.
            gainSeries.Add(double.NaN);
            lossSeries.Add(double.NaN);

            upperSeries.Add(upperValue);
            lowerSeries.Add(lowerValue);

            base.OnNextBar(sender);

            upperSeries.LastValue = upperValue;
            lowerSeries.LastValue = lowerValue;
        }

        public override void OnNewSeriesData(interfaces.IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
               IDataCacheAccessProvider provider = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());

               // Only the last bar is recomputed, using the slots OnNextBar created as NaN.
               int prevIndex = SeriesLength - 1;

               double v1, v2, h1, h2;
               afr(provider, prevIndex, out h1, out h2, out v1, out v2);


               // Gain and loss are clipped at zero, so h1 = 5 and h2 = 7 give a gain of 0 rather
               // than -2.
               if (h1 > h2) gainSeries[prevIndex] = h1 - h2;
               else gainSeries[prevIndex] = 0;

               if (v1 < v2) lossSeries[prevIndex] = v2 - v1;
               else lossSeries[prevIndex] = 0;


               // back is the combined gain ending at prevIndex; after the addition before holds
               // gain plus loss, so back 3 with a loss of 1 gives 3 / 4 = 0.75.
               double back = SeriesMath.ow(gainSeries, prevIndex, IndicatorAccessors.esl(this));
               double before = SeriesMath.ow(lossSeries, prevIndex, IndicatorAccessors.esn(this));
               before += back;

               // A zero total, with no gain and no loss in the window, would divide by zero, so
               // NaN is written instead.
               if (Math.Abs(before) > 0.0) SetData(prevIndex, 0, back / before);
               else SetData(prevIndex, 0, Double.NaN);
            }
            //--- Event firing  ---//
            base.OnNewSeriesData(sender, timePoint);
        }
        public override void OnLoadingAccomplished(interfaces.IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider provider = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());

                // The bar count comes from sender, while prices and times are read from the
                // provider returned by CheckDataProvider.
                int length = sender.SeriesLength;

                List<long> a = new List<long>(length);
                List<long> b = new List<long>(length);
                List<double> gap = new List<double>(length);
                List<double> adj = new List<double>(length);
                List<double> t = new List<double>(length);
                List<double> n1 = new List<double>(length);
                List<double> n2 = new List<double>(length);

                // One pass collects bar open and close times, the clipped gain and loss for every
                // bar, and a NaN placeholder output.
                for (int i = 0; i < length; i++)
                {
                    a.Add(provider.GetBarOpenTime(i));
                    b.Add(provider.GetBarCloseTime(i));
                    double h1, h2, v1, v2;
                    afr(provider, i, out h1, out h2, out v1, out v2);
                    if (h1 > h2) gap.Add(h1 - h2);
                    else gap.Add(0.0);
                    if (v1 < v2) adj.Add(v2 - v1);
                    else adj.Add(0.0);

                    t.Add(double.NaN);
                }

                // Both raw lists are processed over their full range into n1 and n2, with window
                // parameters taken from IndicatorAccessors.
                SeriesMath.oz(gap, 0, gap.Count, IndicatorAccessors.esr(this), n1, null, null);
                SeriesMath.oz(adj, 0, gap.Count, IndicatorAccessors.ess(this), n2, null, null);

                // Output starts at the index from IndicatorAccessors.est; earlier bars and bars
                // with a zero total stay NaN.
                for (int i = IndicatorAccessors.est(this); i < length; i++)
                {
                    double a1 = n1[i];
                    double a2 = n2[i];
                    a2 += a1;
                    if (Math.Abs(a2) > 0.0)
                        t[i] = a1 / a2;
                }


                // The buffers are replaced with the full raw history so later OnNewSeriesData
                // calls can combine across it.
                gainSeries.Clear();
                gainSeries.AddRange(gap);
                lossSeries.Clear();
                lossSeries.AddRange(adj);

                // A single value list is passed, matching the one output series given to the base
                // constructor.
                List<List<double>> values = new List<List<double>>();

                values.Add(t);
                SetSeries(values, a, b);

                // The level lines are reset to the thresholds after the output series has been
                // replaced.
                upperSeries.LastValue = upperValue;
                lowerSeries.LastValue = lowerValue;
            }
            base.OnLoadingAccomplished(sender);
        }
        #endregion
    }
}
