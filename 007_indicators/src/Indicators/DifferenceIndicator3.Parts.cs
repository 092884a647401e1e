namespace Indicators
{
    partial class DifferenceIndicator3
    {
        /// <summary>
        /// Period of the average; the average is taken period / 2 + 1 bars back.
        /// </summary>
        private int param1
        {
            get { return period1; }
            set
            {
                period1 = value;
                period2 = value / 2 + 1;
            }
        }
    }
}
