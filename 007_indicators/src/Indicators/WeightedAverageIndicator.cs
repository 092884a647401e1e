/*
 * Builds a one-column smoothed series from one source series. The first period+12 bars are NaN and
 * one bar is seeded with a weighted average. Each later bar blends the current source value with
 * the previous output, using a factor k taken from CalcVUHF at the current bar and 12 bars
 * earlier. OnLoadingAccomplished rebuilds the whole output in one pass, while OnNewSeriesData
 * recomputes only the newest bar from the output already stored. Both run under lock(this), as
 * does the Settings setter, which replaces provider, signature and period before calling
 * Recalculate.
 */
using System;
using System.Collections.Generic;
using interfaces;
using core.components;
using core.utils;

namespace Indicators
{
    sealed partial class WeightedAverageIndicator:AbstractIndicator
    {
        /// <summary>
        /// Lookback length passed to WeightedAverage and CalcVUHF; it is changed only through the
        /// Settings setter.
        /// </summary>
        int _period = 50;

        internal WeightedAverageIndicator(IDataCacheAccessControl MyDataCacheAccessControl) : base(1, MyDataCacheAccessControl)
        {
        }
        
        public override bool CheckSettings(ICloneable settings)
        {
            return settings is ThresholdSettings;
        }

        public override ICloneable Settings
        {
            get
            {
                ThresholdSettings result = new ThresholdSettings();

                result.setDataProviderName((SeriesObject)this.SourceSeries[0].Clone());
                result.setSignature(Signature);
                result.SetPeriod(_period);

                return result;
            }
            set 
            {
                // Any value that is not a ThresholdSettings, null included, is ignored: settings
                // stay unchanged and no recalculation happens.
                ThresholdSettings InputParameters = value as ThresholdSettings;
                if (InputParameters!=null) 
                {
                    lock(this) 
                    {
                        SetDataProvider(0, InputParameters.getDataProviderName());
                        Signature = InputParameters.getSignature();

                        _period = InputParameters.GetPeriod();
                    }
                    // Recalculate is called after the lock has been released.
                    Recalculate();
                }
            }
        }
        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint) 
        {
            lock(this)
            {
                var series = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());
                var seriesIndex = SourceSeries[0].getSeriesIndex();
                // Only the newest bar is computed here; all earlier outputs are assumed to be
                // filled already.
                var begin = SeriesLength - 1;
                // With _period 50 this is 62, the same warm-up as start in OnLoadingAccomplished,
                // so bars 0..61 are NaN on both paths.
                var end = _period + 12;
                if(begin < end)
                {
                    SetData(begin, double.NaN);
                }
                else
                {
                    var prevValue = SeriesMath.GetValue(this, 0, begin - 1);
                    // A NaN previous output, at the first bar after warm-up or after a NaN result,
                    // reseeds this bar with a weighted average instead of smoothing.
                    if(double.IsNaN(prevValue))
                    {
                        var lastValue = SeriesMath.WeightedAverage(series, seriesIndex, begin, _period);
                        SetData(begin, lastValue);
                    }
                    else
                    {
                        var prevSum = CalcVUHF(series, seriesIndex, begin - 12, _period);
                        var sum = CalcVUHF(series, seriesIndex, begin, _period);
                        // k is NaN when the older value is zero or negative, which makes this bar
                        // NaN. Example: sum 200 and prevSum 100 give k = 0.078*200/100 = 0.156.
                        var k = prevSum > 0 ? 0.078 * sum / prevSum : double.NaN;
                        var vuhf0 = SeriesMath.GetValue(this, 0, begin - 1);
                        var cl0 = series.GetSeriesValue(begin, seriesIndex);
                        // Continuing the example with cl0 10 and vuhf0 8: 0.156*10 + 0.844*8 =
                        // 8.312.
                        var curSmoothingValue = k * cl0 + (1 - k) * vuhf0;
                        SetData(begin, curSmoothingValue);
                    }
                }
            }
            // The base notification runs after the bar is written and outside the lock.
            base.OnNewSeriesData(sender, timePoint);
        }
        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock(this)
            {
                var series = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2612x42());
                var seriesIndex = SourceSeries[0].getSeriesIndex();
                // count comes from sender, while values are read from the series returned by
                // CheckDataProvider.
                var count = sender.SeriesLength;
                var openTimes = new List<long>(count);
                var closeTimes = new List<long>(count);
                var vuhfs = new List<double>(count);
                var vuhf1s = new List<double>(count);
                var state = 0; //0-skip part of source series, 1-skip part of smoothing series, 2-calc smoothing series
                var start = _period + 12;
                for(var i = 0; i < count; ++i) 
                {
                    openTimes.Add(series.GetBarOpenTime(i));
                    closeTimes.Add(series.GetBarCloseTime(i));
                    var vuhf = CalcVUHF(series, seriesIndex, i, _period);
                    vuhfs.Add(vuhf);
                    if(state == 0)//skip part of source series
                    {
                        vuhf1s.Add(double.NaN);
                        // Once start NaN entries (indices 0..start-1) are stored, the loop moves
                        // on to seeding.
                        if(vuhf1s.Count == start)
                            state = 1;
                    }
                    else if(state == 1)//skip part of smoothing series
                    {
                        var vuhf1 = SeriesMath.WeightedAverage(series, seriesIndex, i, _period);
                        vuhf1s.Add(vuhf1);
                        // Seeding repeats until WeightedAverage gives a number; state never
                        // returns to 1, so this pass does not reseed after a NaN output the way
                        // OnNewSeriesData does.
                        if(!double.IsNaN(vuhf1))
                            state = 2;
                    }
                    else //calc smoothing series
                    {
                        // vuhfs holds CalcVUHF for every bar, so the value 12 bars back is read
                        // from the list rather than recomputed as in OnNewSeriesData.
                        var prevSum = SeriesMath.GetValue(vuhfs, i - 12);
                        var k = prevSum > 0 ? 0.078 * vuhf / prevSum : double.NaN;
                        var vuhf0 = SeriesMath.GetValue(vuhf1s, i - 1);
                        var cl0 = series.GetSeriesValue(i, seriesIndex);
                        var curSmoothingValue = k * cl0 + (1 - k) * vuhf0;
                        vuhf1s.Add(curSmoothingValue);
                    }
                }
                // Output values and bar open/close times are replaced together; each list holds
                // count entries.
                SetSeries(vuhf1s, openTimes, closeTimes);
            }
            base.OnLoadingAccomplished(sender);
            return;
        }
        public override string ToString()
        {
            // The text form is a fixed prefix followed by the period and the signature.
            return string.Concat(TextStore.ReadText2258x6(), _period, GetSignature());
        }
        public override string Description { get { return TextStore.ReadText4054x48(); } }
        public override string Name { get { return TextStore.ReadWeightedAverageName(); } }
    }
}
