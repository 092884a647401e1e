using System;
using System.Globalization;

namespace App.Encryption
{
    internal partial class DaylightTimeZone
    {
        internal static DaylightTimeZone Instance
        {
            get { return instance; }
        }

        // the daylight saving period of the year in UTC: the local change times less the standard offset
        private DaylightTime GetUtcDaylightChanges(int year)
        {
            lock (utcChanges)
            {
                if (!utcChanges.ContainsKey(year))
                {
                    DaylightTime local = GetDaylightChanges(year);
                    utcChanges[year] = new DaylightTime(local.Start.AddTicks(-standardOffset), local.End.AddTicks(-daylightOffset), local.Delta);
                }
                return utcChanges[year];
            }
        }
    }
}
