/*
 * Level-2 quote message with code 102, holding symbol, price, size, side, volume, market type,
 * time, MMID and source as public fields.
 */
using System;
using core;
using core.connection;

namespace core.messages
{
    public class Quote2Message : Message
    {
        /// <summary>
        /// Each _START constant is the negative of its kind, so LEVEL2_BYORDER_REGULAR is 2 and
        /// LEVEL2_BYORDER_REGULAR_START is -2.
        /// </summary>
        public const int LEVEL2_BYPRICE = 1;
        public const int LEVEL2_BYORDER_REGULAR = 2;
        public const int LEVEL2_BYORDER_SPECIAL = 3;

        public const int LEVEL2_BYPRICE_START = -1;
        public const int LEVEL2_BYORDER_REGULAR_START = -2;
        public const int LEVEL2_BYORDER_SPECIAL_START = -3;

        public string Symbol;
        public int Size;
        public int Side;
        public int Volume;
        public int MarketType;
        public float Price;
        public DateTime DateTime;
        public bool Closed;
        public string MMID;
        public string Source;

        public override int Code
        {
            get
            {
                return 102;
            }
        }

        public Quote2Message()
        {
        }
    }
}
