/*
 * Computes a one-series indicator. At each bar it subtracts from the source value a second value
 * that SeriesMath derives at bar index barIndex - period2, with period1 passed as a length.
 * Settings pass in and out through SingleValueSettings2, and the setter finishes by calling
 * Recalculate. Live updates go through OnNewSeriesData, which computes only the newest bar.
 * OnLoadingAccomplished rebuilds the whole output in bulk. Bars before period1 + period2 get NaN
 * in both paths.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using interfaces;
using core.components;
using core.utils;


namespace Indicators
{
    partial class DifferenceIndicator3:core.components.AbstractIndicator {
        /// <summary>
        /// Shifts the SeriesMath index back from the current bar and adds to the warm-up count.
        /// </summary>
        int period2;
        /// <summary>
        /// Length argument for SeriesMath; it also appears in ToString.
        /// </summary>
        int period1;
        /// <summary>
        /// Sole output buffer, registered with AddSeries in the constructor.
        /// </summary>
        core.utils.IDoubleArray series;

        /// <summary>
        /// The is-check returns false for null and for any other settings type.
        /// </summary>
        public override bool CheckSettings(System.ICloneable settings) {
            return settings is SingleValueSettings2;
        }

        /// <summary>
        /// Each read builds a new settings object, and the source series comes from Clone rather
        /// than passing the indicator's own reference.
        /// </summary>
        public override System.ICloneable Settings {
            get
            {
                SingleValueSettings2 _settings = new SingleValueSettings2();
                // copy source series;
                _settings.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                _settings.setSignature(Signature);
                _settings.param1 = this.param1;
                return _settings;
            }
            set
            {
                // The as-cast gives null for a foreign type, so such values are ignored and
                // nothing is recalculated.
                SingleValueSettings2 _settings = value as SingleValueSettings2;
                if (_settings != null)
                {
                    // The handlers lock this same object, so they never calculate on a mix of old
                    // and new provider, signature and param1.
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

        public override string ToString()
        {
            // Joins a fixed text, period1 and the signature.
            return TextStore.ReadText2604x8() + period1 + GetSignature();
        }


        public override string Description
        {
            get { return TextStore.ReadText2434x48(); }
        }


        public override bool PlaceInNewWindow
        {
            get { return true; }
        }

        /// <summary>
        /// Only index 0 has text; every other index returns an empty string, as do the two methods
        /// below.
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
        /// Index 0 uses the base colour; other indexes get DimGray.
        /// </summary>
        public override System.Drawing.Color GetSeriesColor(int indexSeries)
        {
            if (indexSeries == 0)
                return base.GetSeriesColor(indexSeries);
            return System.Drawing.Color.DimGray;
        }

        /// <summary>
        /// Index 0 uses the base style; other indexes return 1.
        /// </summary>
        public override int GetSeriesStyle(int indexSeries)
        {
            if (indexSeries == 0)
                return base.GetSeriesStyle(indexSeries);
            return 1;
        }

        public override string Name
        {
            get
            {
                return TextStore.ҹ();
            }
        }

        internal DifferenceIndicator3(IDataCacheAccessControl sourceDataCache)
            : base(1, sourceDataCache)
        {
            // Default param1 is 20.
            param1 = 20;
            // Buffer is created at MAX_SERIES_CAPACITY capacity.
            series = (core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
            series.LastValue = 0.0;
            AddSeries(series);
        }




        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            // Appends a 0.0 slot for the new bar before base handling runs.
            series.Add(0.0);
            base.OnNextBar(sender);
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                IDataCacheAccessProvider sourceProvider = CheckDataProvider(sender, TextStore.ReadText2814x30());
                // The newest bar is the last index, e.g. SeriesLength 50 gives 49.
                int barIndex = sender.SeriesLength - 1;
                int serieIndex = SourceSeries[0].getSeriesIndex();
                // Warm-up check: with period1 20 and period2 5, bars 0–24 are NaN and bar 25 is
                // the first computed one.
                int startPeriod = period1 + period2;
                if (barIndex >= startPeriod)
                {
                    double result = sourceProvider.GetSeriesValue(barIndex, serieIndex);
                    // For non-negative periods the guard keeps barIndex - period2 at least
                    // period1, so the index never goes below zero.
                    double result2 = SeriesMath.ow(sourceProvider, serieIndex, barIndex - this.period2, period1);
                    SetData(barIndex, 0, result - result2);
                }
                else
                {
                    SetData(barIndex, 0, double.NaN);
                }
            }
            // Base handling runs after the lock is released.
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider sourceProvider = CheckDataProvider(sender, TextStore.ReadText2542x42());
                int serieIndex = SourceSeries[0].getSeriesIndex();
                int length = sender.SeriesLength;
                List<long> openTimes = new List<long>(length);
                List<long> closeTimes = new List<long>(length);
                List<double> baseSeries = new List<double>(length);
                // Fills baseSeries and the open and close times for the whole range in one call,
                // so the loop reads precomputed values instead of calling ow for every bar.
                SeriesMath.oz(sourceProvider, serieIndex, 0, length, period1, baseSeries, openTimes, closeTimes);
                List<double> values = new List<double>(length);
                int startPeriod = period1 + period2;

                for (int barIndex = 0; barIndex < length; barIndex++)
                {
                    if (barIndex >= startPeriod)
                    {
                        double result = sourceProvider.GetSeriesValue(barIndex, serieIndex);
                        // Same shifted index as the live path, read from the precomputed list.
                        double result2 = baseSeries[barIndex - this.period2];
                        values.Add(result - result2);
                    }
                    else
                    {
                        values.Add(double.NaN);
                    }
                }



                List<List<double>> vals = new List<List<double>>();
                vals.Add(values);
                // The output list is wrapped in an outer list because the indicator has a single
                // series.
                this.SetSeries(vals, openTimes, closeTimes);
                // Resets LastValue to 0.0, the same value the constructor sets.
                series.LastValue = 0.0;
            }
            base.OnLoadingAccomplished(sender);
        }

    }
}
