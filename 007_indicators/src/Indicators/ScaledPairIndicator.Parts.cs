namespace Indicators
{
    using core.utils;
    using interfaces;
    using System.Collections.Generic;

    internal partial class ScaledPairIndicator
    {
        internal ScaledPairIndicator(IDataCacheAccessControl accessControl) : base(2, accessControl)
        {
            this.windowSize = 10;
            this.maMethod = 0;
            this.factorA = 1.0;
            this.factorB = 1.0;
            this.firstValues = (IDoubleArray) Helper.CreateArray(typeof(double), this.windowSize, false);
            this.secondValues = (IDoubleArray) Helper.CreateArray(typeof(double), this.windowSize, false);
        }

        /// <summary>
        /// High and low of the bar and its range relative to the close.
        /// </summary>
        private double ComputeDiff(IDataCacheAccessProvider provider, int index, out double firstPrice, out double secondPrice)
        {
            SeriesMath.LowHigh(provider, index, out secondPrice, out firstPrice);
            double close = SeriesMath.Close(provider, index);
            if (!(close > 0.0))
                return 0.0;
            return (firstPrice - secondPrice) / close;
        }

        /// <summary>
        /// Average of the upper values of the request, in place of its buffer.
        /// </summary>
        private void SmoothFirstSeries(object state)
        {
            RecalcArgs args = (RecalcArgs) state;
            try
            {
                List<double> values = args.Bufer;
                List<double> smoothed = new List<double>(values.Count);
                SeriesMath.Calculate(values, 0, values.Count, this.windowSize, this.maMethod, smoothed, null, null);
                args.Bufer = smoothed;
            }
            finally
            {
                args.Complete.Set();
            }
        }
    }
}
