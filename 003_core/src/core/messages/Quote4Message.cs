using System;

namespace core.messages
{
    public class Quote4Message : Message
    {
        /// <summary>
        /// Public mutable fields. OptionChainRing keeps references to these objects rather than
        /// copies.
        /// </summary>
        public string Symbol;
        public string Underlier;
        public float StrikePrice;
        public int ExpMonth;
        public int ExpYear;       
        public float Last;
        public float Bid;
        public float Ask;
        public int BidSize;
        public int AskSize;
        public float PrevClose;
        public float High;
        public float Low;
        public int LastSize;
        public int Volume;
        public int Tick;		
        public float Open;        
        public DateTime UTCDateTime;
        public int OpenInterest;
        /// <summary>
        /// 1 for a put and 0 for a call, as read by OptionChainRing.Update.
        /// </summary>
        public int PutCall;
        public float Delta;
        public float Rho;
        public float Gamma;
        public float Theta;
        public float Vega;        

        /// <summary>
        /// Не надо никуда пихать - здесь только обертка
        /// логически оно не к нам относится,
        /// но при сервре полностью предопределено 
        /// структурой пакета
        /// </summary>
        public override int Code
        {
            // Fixed code that identifies this message type.
            get { return 104; }
        }

    }
}
