/*
 * Computes a range-position indicator on a data provider and keeps two constant level lines beside
 * it. For each bar it finds the minimum and maximum over the last rangePeriod bars and places the
 * bar's value within that range on a 0–100 scale. That result is series 0, and SeriesMath.ov
 * applied to it fills series 1. OnLoadingAccomplished rebuilds all bars at once, while
 * OnNewSeriesData updates only the last bar. Both run under lock(this), as does the Settings
 * setter, which then triggers Recalculate.
 */
using IndicatorStyle = Indicators.SeriesStyle;
using System;
using System.Collections.Generic;
using System.Drawing;

using core;
using core.components;
using core.utils;
using interfaces;

namespace Indicators
{
    partial class PriceRangeIndicator : AbstractIndicator
    {
        /// <summary>
        /// Верхняя граница: обычно 75
        /// </summary>
        private int upperLevel = 75;
        /// <summary>
        /// Constant line series whose LastValue is rewritten with upperLevel on each new bar and
        /// after a full load.
        /// </summary>
        private IDoubleArray upperLevelSeries;
        /// <summary>
        /// Нижняя граница: обычно 25
        /// </summary>
        private int lowerLevel = 25;
        private IDoubleArray lowerLevelSeries;
        /// <summary>
        /// Глубина индикатора: обычно 14 дней
        /// </summary>
        private int rangePeriod = 14;
        /// <summary>
        /// Период сглаживания: обычно 3 периода
        /// </summary>
        private int slowingPeriod = 3;
        /// <summary>
        /// Passed unchanged to SeriesMath.ov with slowingPeriod when series 1 is built.
        /// </summary>
        private int slowingMethod = 0;

        public override string ToString()
        {
            return
                        TextStore.џ() + atw + 
                        GetSignature();
        }

        /// <summary>
        /// Both level series are created with Const.MAX_SERIES_CAPACITY and added after the base
        /// constructor, lower first and then upper.
        /// </summary>
        internal PriceRangeIndicator(IDataCacheAccessControl cache) : base(2, cache)
        {
            lowerLevelSeries = (IDoubleArray)Helper.CreateArray(typeof(double), Const.MAX_SERIES_CAPACITY, true);
            lowerLevelSeries.LastValue = lowerLevel;
            AddSeries(lowerLevelSeries);

            upperLevelSeries = (IDoubleArray)Helper.CreateArray(typeof(double), Const.MAX_SERIES_CAPACITY, true);
            upperLevelSeries.LastValue = upperLevel;
            AddSeries(upperLevelSeries);
        }

        #region updates
        /// <summary>
        /// The base runs first, then both level lines get their values on the new bar.
        /// </summary>
        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            base.OnNextBar(sender);
            upperLevelSeries.LastValue = upperLevel;
            lowerLevelSeries.LastValue = lowerLevel;
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                // Bars are counted by sender.SeriesLength, while values and min/max are read from
                // the provider returned by CheckDataProvider.
                IDataCacheAccessProvider src = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());
                double min, max, V;
                int idx = sender.SeriesLength - 1;
                // At least rangePeriod bars are needed. With rangePeriod 14, idx must be 13 or
                // more, and the window runs from idx-13 to idx, which is 14 bars.
                if (idx >= rangePeriod - 1)
                {
                    // Time-based data reads column 1. Other data types use the numeric value of
                    // DataType as the column index, both for min/max and for the current value.
                    if (src.DataType == DataType.TimeBased)
                    {
                        src.GetMinMax(out min, out max, idx - rangePeriod + 1, rangePeriod);
                        V = src.GetSeriesValue(idx, 1);
                    }
                    else
                    {
                        int idx2 = (int)src.DataType;
                        Helper.GetMinMax(src, idx2, out min, out max, idx - rangePeriod + 1, rangePeriod);
                        V = src.GetSeriesValue(idx, idx2);
                    }
                    max = max - min;
                    // A flat window has a range of 0, so both outputs become NaN instead of a
                    // division by zero.
                    if (Math.Abs(max) > 0)
                    {
                        // Example: min 10, max 20 and V 15 give a range of 10 and Kx = 100 * 5 /
                        // 10 = 50.
                        double Kx = 100 * ((V - min) / max);
                        SetData(idx, 0, Kx);
                        
                           double Sm = SeriesMath.ov(this, 0, idx);

                        // Series 0 must already hold Kx for this bar before series 1 is derived
                        // from it here.
                        SetData(idx, 1, SeriesMath.ov(this, 0, idx, slowingPeriod, slowingMethod, Sm));
                    }
                    else
                    {
                        SetData(idx, 0, Double.NaN);
                        SetData(idx, 1, Double.NaN);
                    }
                }
                else
                {
                    SetData(idx, 0, Double.NaN);
                    SetData(idx, 1, Double.NaN);
                }
            }

            // Called outside the lock, after this bar's values are stored.
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider src = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());
                int L = sender.SeriesLength;
                // O and C collect each bar's open and close times so SetSeries gets one time pair
                // per value. All four lists are sized to the bar count.
                List<long> O = new List<long>(L);
                List<long> C = new List<long>(L);
                List<double> K = new List<double>(L);
                List<double> D = new List<double>(L);
                double min, max, V;
                for (int i = 0; i < L; i++)
                {
                    //Для индикатора
                    O.Add(src.GetBarOpenTime(i));
                    C.Add(src.GetBarCloseTime(i));

                    //Для просчитывания
                    if (i >= rangePeriod - 1)
                    {
                        if (src.DataType == DataType.TimeBased)
                        {
                            src.GetMinMax(out min, out max, i - rangePeriod + 1, rangePeriod);
                            V = src.GetSeriesValue(i, 1);
                        }
                        else
                        {
                            int idx=(int)src.DataType;
                            
                            Helper.GetMinMax(src, idx, out min, out max, i - rangePeriod + 1, rangePeriod);
                            V = src.GetSeriesValue(i, idx);
                        }
                        max = max - min;
                        if (Math.Abs(max) > 0)
                        {
                            K.Add(100 * ((V - min) / max));
                        }
                        else
                        {
                            
                            K.Add(Double.NaN);
                        }
                    }
                    else
                    {
                        K.Add(Double.NaN);
                    }
                }
                //Добавляем в список значений значения индикатора для скользящей 
                SeriesMath.ov(K, 0, K.Count , slowingPeriod, slowingMethod, D, (List<long>)null, (List<long>)null);

                List<List<double>> list = new List<List<double>>();
                list.Add(K);
                list.Add(D);

                // K becomes series 0 and D series 1. The level values are reapplied afterwards, as
                // in OnNextBar.
                SetSeries(list, O, C);
                upperLevelSeries.LastValue = upperLevel;
                lowerLevelSeries.LastValue = lowerLevel;
            }

            base.OnLoadingAccomplished(sender);
        }
        #endregion


        #region storage
        public override bool CheckSettings(System.ICloneable settings)
        {
            // Only ExtendedColorSettings is accepted, and it is the same type the Settings
            // property builds and reads.
            return settings is ExtendedColorSettings;
        }

        public override System.ICloneable Settings
        {
            get
            {
                ExtendedColorSettings p = new ExtendedColorSettings();
                // The first source series is cloned, so editing the returned settings does not
                // change this indicator's provider.
                p.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                p.setSignature(Signature);
                p.Period(atw);
                p.SmoothPeriod(atx);
                p.MaMethod(aty);
                p.UpperLevel(atu);
                p.LowerLevel(atv);
                return p;
            }
            set
            {
                // Any other settings type makes the cast yield null, and the assignment is ignored
                // without recalculating.
                ExtendedColorSettings p = value as ExtendedColorSettings;
                if (p != null)
                {
                    lock (this)
                    {
                        SetDataProvider(0, p.getDataProviderName());
                        Signature = p.getSignature();
                        atw = p.Period();
                        atx = p.SmoothPeriod();
                        aty = p.MaMethod();
                        atu = p.UpperLevel();
                        atv = p.LowerLevel();
                    }
                    // Recalculate runs outside the lock, after all values are applied together.
                    Recalculate();
                }
            }
        }

        #endregion

        public override string Name
        {
            get
            {
                return TextStore.ў();
            }
        }

        public override string Description
        {
            get
            {
                return TextStore.ќ();
            }
        }

        public override bool PlaceInNewWindow
        {
            get
            {
                return true;
            }
        }

        public override string GetSeriesDescr(int indexSeries)
        {
            // Indices 0 and 1 have texts, and any other index, including the level lines, gets an
            // empty string.
            if (indexSeries == 0) return TextStore.ReadText2702x8(); 
            if (indexSeries == 1) return TextStore.ReadText2592x12();
            else return "";
        }

        public override string GetSeriesName(int indexSeries)
        {
            if (indexSeries == 0) return TextStore.ReadText2702x8(); 
            if (indexSeries == 1) return TextStore.ReadText2592x12();
                        else return "";
        }

        public override string GetSeriesShortName(int indexSeries)
        {
            if (indexSeries == 0) return TextStore.ReadText2702x8();
            // Only the short name of series 1 differs from its full name.
            if (indexSeries == 1) return TextStore.ReadText2340x6();
                    else return "";
        }

        public override int GetSeriesStyle(int indexSeries)
        {
            // Series 0 is drawn as a histogram and series 1 as a line. Every other index is drawn
            // as dots.
            if (indexSeries == 0) return (int)IndicatorStyle.Histogram;
            if (indexSeries == 1) return (int)IndicatorStyle.Line;
                    else return (int)IndicatorStyle.Dot;
        }

        public override Color GetSeriesColor(int indexSeries)
        {
            // Indices 0 and 1 keep the base colours. Index 2 is green, and every higher index is
            // red.
            if (indexSeries == 0) return base.GetSeriesColor(indexSeries);
            if (indexSeries == 1) return base.GetSeriesColor(indexSeries);
            if (indexSeries == 2) return Color.Green;
                       else return Color.Red;
        }
    }
}
