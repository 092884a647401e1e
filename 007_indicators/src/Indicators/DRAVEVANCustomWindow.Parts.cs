using interfaces;

namespace Indicators
{
    partial class SeriesIndicator
    {
        /// <summary>
        /// Open, close and volume of the bar; with level type 0 the open is the previous close.
        /// </summary>
        private void GetSourceSeriesValue(IDataCacheAccessProvider s, int index, out double open, out double close, out double volume)
        {
            close = SeriesMath.Close(s, index);
            open = (m_LevelType == 0) ? SeriesMath.Close(s, index - 1) : SeriesMath.Open(s, index);
            volume = SeriesMath.Volume(s, index);
        }
    }
}
