/*
 * Declares a PriceBar subclass that adds six private double fields, all left at zero by its empty
 * constructor.
 */
namespace App.Collections
{
    #region CandleSignalType.HLCO

    internal class BarWithOhlc : PriceBar
    {
        private double _prevHigh;
        private double _prevLow;
        private double _prevClose;
        private double _prevClosePrev;
        private double _prevCloseNext;
        private double _open;

        public BarWithOhlc()
        {
        }
    }

    #endregion
}
