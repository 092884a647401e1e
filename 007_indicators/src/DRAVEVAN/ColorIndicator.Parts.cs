using interfaces;

namespace Indicators
{
    internal partial class ColorIndicator
    {
        /// <summary>
        /// Period of the short average.
        /// </summary>
        internal int asx
        {
            get { return this.shortSeries.aua; }
            set { this.shortSeries.aua = value; }
        }

        /// <summary>
        /// Period of the long average.
        /// </summary>
        internal int asy
        {
            get { return this.longSeries.aua; }
            set { this.longSeries.aua = value; }
        }

        /// <summary>
        /// Recalculates the short average (run beside the long one).
        /// </summary>
        private void adn(object state)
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
