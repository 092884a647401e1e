namespace Indicators
{
    internal partial class LevelBandsIndicator
    {
        private void akn(int level)
        {
            highLevel = level;
            highSeries.LastValue = level;
        }

        private void ako(int level)
        {
            midLevel = level;
            midSeries.LastValue = level;
        }

        private void akp(int level)
        {
            lowLevel = level;
            lowSeries.LastValue = level;
        }
    }
}
