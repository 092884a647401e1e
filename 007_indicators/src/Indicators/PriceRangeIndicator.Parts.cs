namespace Indicators
{
    partial class PriceRangeIndicator
    {
        private int atu { get { return upperLevel; } set { upperLevel = value; } }
        private int atv { get { return lowerLevel; } set { lowerLevel = value; } }
        private int atw { get { return rangePeriod; } set { rangePeriod = value; } }
        private int atx { get { return slowingPeriod; } set { slowingPeriod = value; } }
        private int aty { get { return slowingMethod; } set { slowingMethod = value; } }
    }
}
