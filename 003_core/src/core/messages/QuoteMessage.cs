/*
 * Carries one quote update and keeps a shared pool of reusable instances. GetQuote takes an idle
 * instance from a locked static queue or creates one, and ReleaseQuote puts it back. Released
 * tracks which side of the pool an instance is on. A reused instance keeps every field value from
 * its previous use, so callers must overwrite each field they later read.
 */
using System;
using System.Collections;

namespace core.messages
{
    public class QuoteMessage : Message
    {
        public string Symbol;
        public float Bid;
        public float Ask;
        public float High;
        public float Low;
        public int VolumeTotal;
        public float PrevClose;
        public float LastPrice;
        public float NetChange;
        public float NetChangePercent;
        public DateTime DateTime;
        public int BidSize;
        public int AskSize;
        public int LastSize;
        public int Flags;
        public int ContractSize;
        public int PutCall;
        public int ExpMonth;
        public int ExpYear;
        public float StrikePrice;
        public float Open;
        public float MarginMult;

        public String Market = "";
        public String Company = "";
        public String Underlier = "";
        
        private static Queue ingredients = new Queue();
        
        /// <summary>
        /// Gives the number of idle instances waiting in the pool, read under the same lock as
        /// GetQuote and ReleaseQuote.
        /// </summary>
        public static int Count
        {
            get
            {
                int result;
                lock (ingredients)
                    result = ingredients.Count;
                return result;
            }
        }
        
        public static QuoteMessage GetQuote()
        {
            QuoteMessage result;
            lock (ingredients)
            {
                result = null;
                if (ingredients.Count > 0)
                    result = (QuoteMessage)ingredients.Dequeue();
                else
                    result = new QuoteMessage();
                result.Released = false;
            }
            return result;
        }

        public static void ReleaseQuote(QuoteMessage quoteToRelease)
        {
            lock (ingredients)
            {
                quoteToRelease.Released = true;
                ingredients.Enqueue(quoteToRelease);
            }
        }

        /// <summary>
        /// Starts true, but GetQuote clears it before handing out any instance.
        /// </summary>
        bool released = true;

        public bool Released
        {
            get { return released; }
            private set { released = value; }
        }

        /// <summary>
        /// Private, so instances come only from GetQuote.
        /// </summary>
        private QuoteMessage() {}

        public override int Code
        {
            get { return 1; }
        }
    }
}
