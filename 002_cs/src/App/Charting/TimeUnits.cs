namespace App.Charting
{
    internal class TimeUnits
    {
        public const int Immediate = 0;
        public const int OneMinute = 60;
        public const int FiveMinutes = 300;
        public const int FifteenMinutes = 900;
        public const int ThirtyMinutes = 1800;
        public const int OneHour = 3600;
        public const int FourHours = 14400;
        public const int OneDay = 86400;
        public const int OneWeek = 604800;
        public const int Undefined = -1;
        public const int Quarterly = -12;
        public const int NoValue = -2147483648;
        internal static int[] SecondsSteps = new int[]{60, 300, 900, 1800, 3600, 14400, 86400, 604800, -1, -12};
        internal const long ScaleOne = 1008557750L;
        internal static long[] TicksSteps = new long[]{600000000L, 3000000000L, 6000000000L, 9000000000L, 18000000000L, 36000000000L, 108000000000L, 216000000000L, 432000000000L, 864000000000L, 6048000000000L, 24192000000000L, 78624000000000L, 315360000000000L};
        internal const long ScaleTwo = 13115241635L;
        internal const long ScaleThree = 95302325581L;
        internal const long ScaleFour = 342157342657L;
        internal const long ScaleFive = 980492307692L;
        internal const long ScaleSix = 5470820512820L;
        internal const long ScaleSeven = 1008557750L;
        /// <summary>Name of a period as the program writes it ("1 min", "1 hour"...).</summary>
        internal static string GetDisplayName(int period, int basePeriod)
        {
            return new core.data.Period(period, basePeriod).ToString();
        }
        /// <summary>
        /// The base cache a period is built from (as the program's period menu pairs them): ticks for tick and
        /// second periods, minutes up to an hour, hours above (and for the month, -1).
        /// </summary>
        internal static int GetBasePeriod(int period)
        {
            if (period == Undefined)
            {
                return OneHour;
            }
            if (period < OneMinute)
            {
                return Immediate;
            }
            return period < OneHour ? OneMinute : OneHour;
        }
    }
}
