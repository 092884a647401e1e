/*
 * Describes a period as a pair of integers, a main period and a base period. Shared instances
 * cover ticks, minutes, hours and a sentinel Empty, values convert to and from IntPair, and
 * display names come from Periods.GetPeriodName.
 */
using System;
using Caching;
using utils;

namespace core.data
{
    public class Period
    {
        /// <summary>
        /// Built by the private constructor, so both fields are zero as in Ticks; it differs from
        /// Ticks only by reference identity.
        /// </summary>
        public static readonly Period Empty = new Period(); 
        public static readonly Period Ticks = new Period(0, 0);
        public static readonly Period Min = new Period(60, 60);
        public static readonly Period Hour = new Period(3600, 3600);

        private int _period;
        private int _basePeriod;

        public int MainPeriod
        {
            get
            {
                return _period;
            }
        }

        public int BasePeriod
        {
            get
            {
                return _basePeriod;
            }
        }

        public bool Compare(Period period)
        {
            // No operator overload is shown, so == compares references here, and Empty equals only
            // itself, never a period holding 0 and 0.
            if (this == Empty || period == Empty)
            {
                return (this == period);
            }
			
            return (_period == period._period) && (_basePeriod == period._basePeriod);
        }

        public bool Compare(int period, int basePeriod)
        {
            // Empty is rejected even when the arguments are 0 and 0.
            return this != Empty && 
                (_period == period && _basePeriod == basePeriod);
        }

        internal static Period CreateFrom(ICloneable periobj)
        {
            IntPair period = periobj as IntPair;
            if (period != null)
            {
                return new Period(period.Period(), period.BasePeriod());
            }
            else
            {
                // Any object that is not an IntPair, including null, falls back to Min.
                return Period.Min;
            }
        }

        internal IntPair NativePeriod
        {
            get
            {
                IntPair pObj = new IntPair();
            	pObj.Period(_period);
                pObj.BasePeriod(_basePeriod);
                return pObj;
            }
        }

        public override string ToString()
        {
            return Periods.GetPeriodName(_period, _basePeriod);
        }

		public Period(int period, int basePeriod)
		{
		    _period = period;
		    _basePeriod = basePeriod;
		}

        private Period(){}
    }
}
