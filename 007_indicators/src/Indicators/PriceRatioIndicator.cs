/*
 * Computes, for each bar of one source series, how far the value sits from its weighted moving
 * average as (value − WMA) / WMA, and writes the result to a single output series drawn in its own
 * window. A full load builds every WMA at once in OnLoadingAccomplished. Afterwards,
 * OnNewSeriesData recomputes only the newest bar, and OnNextBar advances _lastCV, which is passed
 * to every GetWMA call. Settings go in and out as PeriodSettings6 and are applied under
 * lock(this), the same lock the new-data and loading handlers take.
 */
using System;
using System.Collections.Generic;
using interfaces;
using core.components;
using System.Drawing;
using core.utils;

namespace Indicators
{
    sealed class PriceRatioIndicator:AbstractIndicator
    {
        int _period = 21;
        int _percentForSkip = 0;
        /// <summary>
        /// Stays NaN until a load yields at least two WMA values, and is replaced each time
        /// OnNextBar runs.
        /// </summary>
        private double _lastCV = double.NaN;

        internal PriceRatioIndicator(IDataCacheAccessControl MyDataCacheAccessControl) : base(1, MyDataCacheAccessControl)
        {
            // The single output series is created with the maximum series capacity and starts with
            // a last value of 0.
            IDoubleArray array = (IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
            array.LastValue = 0;
            AddSeries(array);
        }

        public override bool CheckSettings(ICloneable settings)
        {
            return settings is PeriodSettings6;
        }

        public override ICloneable Settings
        {
            get
            {
                PeriodSettings6 result = new PeriodSettings6();

                result.setDataProviderName((SeriesObject)this.SourceSeries[0].Clone());
                result.setSignature(Signature);
                result.SetPeriod(_period);
                result.SetSkipPercent(_percentForSkip);

                return result;
            }
            set 
            {
                // Null or any other settings type is ignored, leaving the indicator unchanged.
                PeriodSettings6 InputParameters = value as PeriodSettings6;
                if (InputParameters!=null) 
                {
                    lock(this) 
                    {
                        SetDataProvider(0, InputParameters.getDataProviderName());
                        Signature = InputParameters.getSignature();

                        _period = InputParameters.GetPeriod();
                        _percentForSkip = InputParameters.GetSkipPercent();
                    }
                    // Recalculate runs after the lock is released, once the new source, signature,
                    // period and skip percent are in place.
                    Recalculate();
                }
            }
        }

        public override string ToString()
        {
            return string.Concat(TextStore.ReadText1518x6(), _period, GetSignature());
        }

        public override string Description { get { return TextStore.ReadText3260x48(); } }
        public override string Name { get { return TextStore.ReadPriceRatioName(); } }
        public override bool PlaceInNewWindow { get { return true; } }

        public override Color GetSeriesColor(int indexSeries)
        {
            if(indexSeries == 0)
                return base.GetSeriesColor(indexSeries);
            return Color.DimGray;
        }

        public override int GetSeriesStyle(int indexSeries)
        {
            if(indexSeries == 0)
                return base.GetSeriesStyle(indexSeries);
            return 1;
        }

        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            var series = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadNextBarKey());
            var seriesIndex = SourceSeries[0].getSeriesIndex();
            var sampleIndex = sender.SeriesLength - 1;
            // Evaluates the WMA at sampleIndex - 1, one bar before the newest, and keeps it in
            // _lastCV for the following GetWMA calls.
            var prevValue = SeriesMath.GetWMA(series, seriesIndex, sampleIndex - 1, _period, _percentForSkip, _lastCV);
            _lastCV = prevValue;
            base.OnNextBar(sender);
        }
        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint) 
        {
            lock(this) 
            {
                var series = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());
                var seriesIndex = SourceSeries[0].getSeriesIndex();
                var index = sender.SeriesLength - 1;
                var wmaValue = SeriesMath.GetWMA(series, seriesIndex, index, _period, _percentForSkip, _lastCV);
                // A WMA of 0 would divide by zero, and a NaN WMA also fails this comparison, so
                // both cases store NaN. For example, a value of 105 with a WMA of 100 stores 0.05.
                if(Math.Abs(wmaValue) > 0)
                {
                    var lastValue = series.GetSeriesValue(index, seriesIndex);
                    SetData(index, 0, (lastValue - wmaValue) / wmaValue);
                }
                else
                    SetData(index, 0, double.NaN);
            }
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock(this) 
            {
                var series = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());
                var seriesIndex = SourceSeries[0].getSeriesIndex();
                var count = sender.SeriesLength;
                var wmas = new List<double>(count);
                var openTimes = new List<long>(count);
                var closeTimes = new List<long>(count);

                SeriesMath.BuildWMA(series, seriesIndex, 0, count, _period, _percentForSkip, wmas, openTimes, closeTimes);
                // With fewer than two WMA entries there is no previous-bar value, so _lastCV is
                // reset to NaN.
                _lastCV = wmas.Count > 1 ? wmas[wmas.Count - 2] : double.NaN;
                // The loop reads wmas[i] for every i below count, so it relies on BuildWMA adding
                // one entry per bar. Each entry is then replaced in place by its ratio, reusing
                // the list as the output column.
                for(var i = 0; i < count; ++i)
                {
                    var lastValue = series.GetSeriesValue(i, seriesIndex);
                    var wmaValue = wmas[i];
                    wmas[i] = (lastValue - wmaValue) / wmaValue;
                }
                var list = new List<List<double>>();
                list.Add(wmas);
                SetSeries(list, openTimes, closeTimes);
            }
            base.OnLoadingAccomplished(sender);
        }
    }
}
