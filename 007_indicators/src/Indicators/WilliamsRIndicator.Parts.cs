namespace Indicators
{
    internal partial class WilliamsRIndicator
    {
        private int aqs
        {
            get { return upperLevel; }
            set { upperLevel = value; }
        }

        private int aqt
        {
            get { return lowerLevel; }
            set { lowerLevel = value; }
        }

        private int aqu
        {
            get { return period; }
            set { period = value; }
        }
    }
}
