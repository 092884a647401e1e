using System;
using System.Collections.Generic;
using System.Globalization;

namespace App.Encryption
{
    internal partial class DaylightTimeZone : TimeZone
    {
        private Dictionary<int, DaylightTime> localChanges = new Dictionary<int, DaylightTime>();
        private Dictionary<int, DaylightTime> utcChanges = new Dictionary<int, DaylightTime>();
        /// <summary>
        /// Offsets are in ticks. Standard is 108,000,000,000 ticks, or 3 h; daylight is
        /// 144,000,000,000 ticks, or 4 h. The 36,000,000,000-tick delta used below is 1 h.
        /// </summary>
        private long standardOffset = 108000000000L;
        private long daylightOffset = 144000000000L;

        private DaylightTimeZone()
        {
        }

        public override string DaylightName
        {
            get { return StringResources.DecodeDaylightName(); }
        }

        public override string StandardName
        {
            get { return StringResources.DecodeStandardName(); }
        }

        public override DaylightTime GetDaylightChanges(int year)
        {
            // The per-year cache is shared between threads, so both the check and the insert
            // happen under the lock.
            lock (localChanges)
            {
                if (!localChanges.ContainsKey(year))
                {
                    // This finds the last Sunday of the month. If the 31st is a Tuesday, the loop
                    // steps back two days to the 29th.
                    DateTime start = new DateTime(year, 3, 31, 2, 0, 0, 0);
                    while (start.DayOfWeek != DayOfWeek.Sunday) start = start.AddDays(-1d);
                    DateTime end = new DateTime(year, 10, 31, 3, 0, 0, 0);
                    while (end.DayOfWeek != DayOfWeek.Sunday) end = end.AddDays(-1d);
                    localChanges[year] = new DaylightTime(start, end, TimeSpan.FromTicks(36000000000L));
                }
                return localChanges[year];
            }
        }

        public override bool IsDaylightSavingTime(DateTime time)
        {
            return base.IsDaylightSavingTime(time);
        }

        public override DateTime ToLocalTime(DateTime time)
        {
            if (time.Kind == DateTimeKind.Local) return time;
            // At or after this cutoff, every instant gets the daylight offset. DateTime comparison
            // uses ticks only and ignores Kind, so Unspecified input is treated as UTC.
            if (time >= DstStartUtc) return new DateTime(time.Ticks + daylightOffset, DateTimeKind.Local);
            DaylightTime changes = GetUtcDaylightChanges(time.Year);
            // Both bounds are exclusive, so an instant exactly on Start or End gets the standard
            // offset.
            if (time > changes.Start && time < changes.End) return new DateTime(time.Ticks + daylightOffset, DateTimeKind.Local);
            return new DateTime(time.Ticks + standardOffset, DateTimeKind.Local);
        }

        public override DateTime ToUniversalTime(DateTime time)
        {
            return base.ToUniversalTime(time);
        }

        public override TimeSpan GetUtcOffset(DateTime time)
        {
            // Only Utc returns zero. Local and Unspecified are both treated as local wall-clock
            // time.
            if (time.Kind == DateTimeKind.Utc) return TimeSpan.Zero;
            // Local times at or after this cutoff always get the daylight offset, whatever the
            // year's rules say.
            if (time >= DstEndLocal) return TimeSpan.FromTicks(daylightOffset);
            if (IsDaylightSavingTime(time)) return TimeSpan.FromTicks(daylightOffset);
            return TimeSpan.FromTicks(standardOffset);
        }

        private static DaylightTimeZone instance = new DaylightTimeZone();
        internal static readonly DateTime DstStartUtc = new DateTime(2011, 10, 31, 0, 0, 0, 0, DateTimeKind.Utc);
        internal static readonly DateTime DstEndLocal = new DateTime(2011, 10, 31, 4, 0, 0, 0, DateTimeKind.Local);
    }
}
