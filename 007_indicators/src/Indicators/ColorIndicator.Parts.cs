using interfaces;

namespace Indicators
{
    internal partial class ColorIndicator
    {
        /// <summary>
        /// Period of the short average.
        /// </summary>
        internal int ShortPeriod
        {
            get { return this.shortSeries.Period; }
            set { this.shortSeries.Period = value; }
        }

        /// <summary>
        /// Period of the long average.
        /// </summary>
        internal int LongPeriod
        {
            get { return this.longSeries.Period; }
            set { this.longSeries.Period = value; }
        }

        /// <summary>
        /// Recalculates the short average (run beside the long one).
        /// </summary>
        private void RecalculateShortSeries(object state)
        {
            RecalcArgs args = (RecalcArgs)state;
            try
            {
                this.shortSeries.Recalculate();
            }
            finally
            {
                args.Complete.Set();
            }
        }
    }
}
