using interfaces;

namespace Indicators
{
    internal partial class CciIndicator
    {
        private int aqp
        {
            get { return period; }
            set { period = value; }
        }

        private int aqq
        {
            get { return upperLevel; }
            set { upperLevel = value; }
        }

        private int aqr
        {
            get { return lowerLevel; }
            set { lowerLevel = value; }
        }

        /// <summary>
        /// Series of the provider the index is calculated on: the chosen input series.
        /// </summary>
        private int kc(IDataCacheAccessProvider provider)
        {
            return SourceSeries[0].getSeriesIndex();
        }
    }
}
