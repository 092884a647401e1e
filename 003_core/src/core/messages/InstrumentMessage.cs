/*
 * Message with code 2 carrying an instrument's static details and price figures as public fields,
 * filled in and read directly by whoever handles it.
 */
using core.data;
using utils;
using InstrumentType = core.data.InstrumentType;

namespace core.messages {
    public class InstrumentMessage : Message {
        public override int Code {
            get { return 2; }
        }
        
        public string Name;
        public string Exp1;
        public string Exp2;
        public string Description;
        public string Exchange;
        public string ExchangeCode;
        /// <summary>
        /// TypeId starts at -1 and IsTradable at true; every other field keeps its type default
        /// until set.
        /// </summary>
        public int TypeId = -1;
        public int LotSize;
        public double PointSize;
        public int Precision;
        public double SwapBuy;
        public double SwapSell;
        public double Open;
        public double Close;
        public double High;
        public double Low;
        public double Volume;
        public MarginInterval[] MarginIntervalList;
        public int SortId;
        public double Divider;
		public bool IsTradable = true;
    }
}
