using System;
using System.Collections.Generic;
using interfaces;
/****************************************************************************/
namespace Indicators
{
    //---------------------------------------------------------------------
    partial class DifferenceIndicator
    {
        private int arn { get { return fastLength; } set { fastLength = value; } }
        private int aro { get { return fastOffset; } set { fastOffset = value; } }
        private int arp { get { return slowLength; } set { slowLength = value; } }
        private int arq { get { return slowOffset; } set { slowOffset = value; } }

        /// <summary>
        /// Accumulation/distribution line at the bar: the previous value plus the volume weighted
        /// by where the close lies in the bar's range.
        /// </summary>
        private double GetData(IDataCacheAccessProvider source, int index, double last)
        {
            if (double.IsNaN(last))
                last = 0;
            if (index < 0 || index >= source.SeriesLength)
                return last;
            double low, high;
            SeriesMath.LowHigh(source, index, out low, out high);
            double close = SeriesMath.Close(source, index);
            double volume = SeriesMath.Volume(source, index);
            double range = high - low;
            if (!(range > 0) || double.IsNaN(close) || double.IsNaN(volume))
                return last;
            return last + ((close - low) - (high - close)) / range * volume;
        }

        /// <summary>
        /// Slow average of the request's values, in a new buffer.
        /// </summary>
        private void Recalc(object state)
        {
            RecalcArgs args = (RecalcArgs)state;
            try
            {
                List<double> values = args.Bufer;
                List<double> slow = new List<double>(values.Count);
                SeriesMath.ov(values, 0, values.Count, slowLength, slowOffset, slow, null, null);
                args.Bufer = slow;
            }
            finally
            {
                args.Complete.Set();
            }
        }
    }
}
