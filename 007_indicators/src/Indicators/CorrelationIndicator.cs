/*
 * Computes a Pearson correlation coefficient between two source series, each read from its own
 * shifted position, over a window of `period` valid bar pairs. The TwoSeriesIndicator base calls
 * CalcDiff for each bar and stores the results in the single output series created by the
 * constructor. Assigning Settings replaces both data providers, the two shifts and the period
 * under a lock, and then triggers a full Recalculate.
 */
namespace Indicators
{
    using core.components;
    using core.utils;
    using interfaces;
    using interfaces.settings;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    internal class CorrelationIndicator : TwoSeriesIndicator
    {
        /// <summary>
        /// Offsets added to the caller's index in each source series before reading; both stay 0
        /// until Settings is assigned.
        /// </summary>
        private int firstShift;
        private int secondShift;
        private int period;

        internal CorrelationIndicator(IDataCacheAccessControl accessControl) : base(1, accessControl)
        {
            // The default window is five valid pairs, used until Settings supplies another period.
            this.period = 5;
            IDoubleArray series = (IDoubleArray) Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
            series.LastValue = 0.0;
            this.AddSeries(series);
        }

        protected override void SetSeries(List<double> list, List<long> openTimeLine, List<long> closeTimeLine)
        {
            // The base class takes one list per output series, so the single result list is
            // wrapped in an outer list.
            List<List<double>> series = new List<List<double>>();
            series.Add(list);
            base.SetSeries(series, openTimeLine, closeTimeLine);
        }

        protected override double CalcDiff(IDataCacheAccessProvider dataProvider1, int index1, int seriesIndex1, IDataCacheAccessProvider dataProvider2, int index2, int seriesIndex2)
        {
            // The means use the same shifted start and period as the loop below, and each pair
            // adds its deviations to the covariance and the two variance sums. Example with period
            // 3 and pairs (1,2), (2,4), (3,6): the means are 2 and 4, the covariance is 4 and the
            // variances are 2 and 8, so the result is 4 / (sqrt 2 * sqrt 8) = 1.
            double mean1 = SeriesMath.Average(dataProvider1, seriesIndex1, index1 + this.firstShift, this.period);
            double mean2 = SeriesMath.Average(dataProvider2, seriesIndex2, index2 + this.secondShift, this.period);
            double covariance = 0.0;
            double variance1 = 0.0;
            double variance2 = 0.0;
            int remaining = this.period;
            index1 += this.firstShift;
            index2 += this.secondShift;
            // SeriesMath.Calculate moves each index by reference. Pairs with a NaN on either side
            // are read but not counted, so the loop runs until `period` valid pairs are found or
            // either index reaches 0.
            while ((index1 > 0) && ((index2 > 0) && (remaining > 0)))
            {
                double value1 = SeriesMath.Calculate(dataProvider1, seriesIndex1, ref index1);
                double value2 = SeriesMath.Calculate(dataProvider2, seriesIndex2, ref index2);
                if (!double.IsNaN(value1) && !double.IsNaN(value2))
                {
                    double delta1 = value1 - mean1;
                    double delta2 = value2 - mean2;
                    covariance += delta1 * delta2;
                    variance1 += delta1 * delta1;
                    variance2 += delta2 * delta2;
                    remaining--;
                }
            }
            // NaN is returned when the history ran out before `period` pairs were collected, or
            // when either side is constant (zero variance). The second case also keeps the
            // division from being by zero.
            if (((remaining == 0) && (variance1 > 0.0)) && (variance2 > 0.0))
            {
                return (covariance / (Math.Sqrt(variance1) * Math.Sqrt(variance2)));
            }
            return double.NaN;
        }

        public override bool CheckSettings(ICloneable settings) =>
            (settings is DualSeriesSettings);

        public override ICloneable Settings
        {
            get
            {
                DualSeriesSettings local1 = new DualSeriesSettings();
                local1.setDataProviderName(this.SourceSeries[0].Clone() as SeriesObject);
                local1.setDataProviderNameSecond(this.SourceSeries[1].Clone() as SeriesObject);
                local1.setSignature(this.Signature);
                local1.FirstShift(this.firstShift);
                local1.SecondShift(this.secondShift);
                local1.Period(this.period);
                return local1;
            }
            set
            {
                DualSeriesSettings local1 = value as DualSeriesSettings;
                if (local1 != null)
                {
                    // All fields change together under the lock, and Recalculate runs only after
                    // the lock is released.
                    lock (this)
                    {
                        base.SetDataProvider(0, local1.getDataProviderName());
                        base.SetDataProvider(1, local1.getDataProviderNameSecond());
                        this.Signature = local1.getSignature();
                        this.firstShift = local1.FirstShift();
                        this.secondShift = local1.SecondShift();
                        this.period = local1.Period();
                    }
                    this.Recalculate();
                }
            }
        }

        public override string ToString() =>
            (TextStore.CorrelationTitle() + this.period + this.GetSignature());

        public override string Description =>
            TextStore.CorrelationDescription();

        public override Color GetSeriesColor(int indexSeries) =>
            Color.Green;

        public override int GetSeriesStyle(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return 6;
            }
            return 0;
        }

        public override string Name =>
            TextStore.CorrelationName();

        public override bool PlaceInNewWindow =>
            true;
    }
}
