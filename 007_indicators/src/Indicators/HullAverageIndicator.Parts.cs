using System;
using System.Collections.Generic;
using interfaces;

namespace Indicators
{
    partial class HullAverageIndicator
    {
        /// <summary>
        /// Period of the average; the half period and the smoothing length (its square root) follow it.
        /// </summary>
        private int aru
        {
            get { return period; }
            set
            {
                period = value;
                SetLengths();
            }
        }

        private void SetLengths()
        {
            halfPeriod = Math.Max(1, period / 2);
            smoothLength = Math.Max(1, (int)Math.Round(Math.Sqrt(period)));
        }

        /// <summary>
        /// Weighted averages of half the period into the request's buffer.
        /// </summary>
        private void RecalculateHalfAverages(object state)
        {
            RecalcArgs args = (RecalcArgs)state;
            try
            {
                SetLengths();
                IDataCacheAccessProvider provider = args.DataProvider;
                SeriesMath.WeightedAverages(provider, args.SeriesIndex, 0, provider.SeriesLength, halfPeriod, args.Bufer, null, null);
            }
            finally
            {
                args.Complete.Set();
            }
        }
    }
}
