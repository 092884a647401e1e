/*
 * Caches the latest option quotes for one underlying instrument. Quotes arrive through newQuote,
 * which ignores other underliers. Each quote is filed under an expiry key (year and month as one
 * int), then under a strike key (the strike formatted as text), into an OptionChainRing that keeps
 * one put and one call. All access to the nested Hashtables goes through lockerObject. GetCash
 * hands out a copy of both table levels with cloned rings, and Clear empties the cache.
 */
using core.messages;
using System.Collections;
using core.interfaces;
using App.Settings;

namespace core.data
{
    public class OptionCashItem
    {
        private string underlier = "";

        /// <summary>
        /// Maps the expiry key from GetKey(month, year) to a Hashtable that maps the strike key
        /// string to an OptionChainRing.
        /// </summary>
        Hashtable option = new Hashtable();
        object lockerObject = new object();

        public string Underlier
        {
            get { return underlier; }
        }

        /// <summary>
        /// База котировок опционов
        /// при создании принимает название базового инструмента
        /// </summary>
        /// <param name="underlier"></param>
        public OptionCashItem(string underlier)
        {
            this.underlier = underlier;
        }

        /// <summary>
        /// Packs year and month into one int: year 12 and month 5 give 1205. Keys stay distinct as
        /// long as the month stays below 100.
        /// </summary>
        public static int GetKey(int expMonth,int expYear)
        {
            return expYear * 100 + expMonth;
        }

        /// <summary>
        /// Strikes that format to the same text share one ring, so the format decides how close two
        /// strikes may be before they merge.
        /// </summary>
        public static string GetKey(float strikePrice)
        {
            return strikePrice.ToString(StringTable.DecodeString064());
        }

        /// <summary>
        ///  внимание!!!!
        ///  используется для работы с отчетом о заявках
        /// </summary>
        /// <returns></returns>
        public Hashtable GetCash()
        {
            // Copies both table levels under the lock, so callers can enumerate the result while
            // new quotes keep arriving. The rings are cloned, but the quote messages inside them
            // are the same objects the cache holds.
            Hashtable retValue;
            lock (this.lockerObject)
            {
                retValue = new Hashtable();

                IDictionaryEnumerator pair = option.GetEnumerator();
                while (pair.MoveNext())
                {
                    DictionaryEntry dePair = (DictionaryEntry)pair.Current;
                    Hashtable options = new Hashtable();
                    Hashtable opts = (Hashtable)dePair.Value;
                    foreach (DictionaryEntry de in opts)
                        options.Add(de.Key, ((OptionChainRing)de.Value).GetClone());

                    retValue.Add(dePair.Key, options);
                }
            }
            return retValue;
        }

        /// <summary>
        /// запрос котировок для опциона
        /// </summary>
        /// <param name="expMonth"></param>
        /// <param name="expYear"></param>
        /// <param name="strukePrice"></param>
        /// <param name="optionCall"></param>
        /// <param name="optionPut"></param>
        public void GetQuote(int expMonth, int expYear, float strukePrice,ref Quote4Message optionPut, ref Quote4Message optionCall)
        {
            lock (lockerObject)
            {
                Hashtable expMonthInYears = (Hashtable)option[GetKey(expMonth,expYear)];
                if (expMonthInYears != null)
                {
                    OptionChainRing chainRing = (OptionChainRing)expMonthInYears[GetKey(strukePrice)];
                }
            }
        }

        /// <summary>
        /// добавление котировки в кэш
        /// </summary>
        /// <param name="quoteMsg"></param>
        public void newQuote(Quote4Message quoteMsg)
        {
            // Quotes for another underlier are dropped without error.
            if (quoteMsg.Underlier == underlier)
            {
                lock (lockerObject)
                {

                    // Holds the combined expiry key, not a month.
                    int expMonth = GetKey(quoteMsg.ExpMonth, quoteMsg.ExpYear);
                    Hashtable optionObject = (Hashtable)option[expMonth];
                    if (optionObject == null)
                    {
                        optionObject = new Hashtable();
                        option.Add(expMonth, optionObject);
                    }
                    string strikePrice = GetKey(quoteMsg.StrikePrice);

                    OptionChainRing chain = (OptionChainRing)optionObject[strikePrice];

                    if (chain == null)
                    {
                        // A new ring starts with empty put and call messages; Update then replaces
                        // the side that the quote belongs to.
                        chain = new OptionChainRing(quoteMsg.StrikePrice, underlier);
                        optionObject.Add(strikePrice, chain);
                    }

                    chain.Update(quoteMsg);
                }
            }

        }

        /// <summary>
        /// очистить кэш
        /// (только если провоз закрытия базового инструмента
        /// на это влиять не будет т.к. если котировки в кэше были, 
        /// он не будет создавать пустой)
        /// </summary>
        public void Clear()
        {
            lock (this.lockerObject)
            {
                option.Clear();
            }
        }
    }

    /// <summary>
    /// Элемент стека котировок опционов
    /// </summary>
    public class OptionChainRing
    {
        private float strikePrice;
        public float StrikePrice
        {
            get { return strikePrice; }
        }

        private Quote4Message optionPut;
        public Quote4Message OptionPut
        {
            get { return optionPut; }
            set { optionPut = value; }
        }

        private Quote4Message optionCall;
        public Quote4Message OptionCall
        {
            get { return optionCall; }
            set { optionCall = value; }
        }

        /// <summary>
        /// PutCall 1 stores a put and 0 stores a call; any other value leaves the ring unchanged.
        /// </summary>
        public void Update(Quote4Message option)
        {
            if (option.PutCall == 1)
            {
                OptionPut = option; 
                return;
            }

            if (option.PutCall == 0)
                OptionCall = option;           
        }

        string underlier = "";
        public string Underlier
        {
            get { return underlier; }
        }

        public OptionChainRing(float strikePrice,string underlier)
        {
            this.strikePrice = strikePrice;
            // Both sides start non-null, so GetPutCall reports {1, 0} for a fresh ring; null
            // appears only if a caller sets a side to null.
            this.optionPut = new Quote4Message();
            this.optionCall = new Quote4Message();
            this.underlier = underlier;
        }

        /// <summary>
        /// Shallow copy: a new ring with the same strike and underlier that references the same put
        /// and call messages.
        /// </summary>
        public OptionChainRing GetClone()
        {
            OptionChainRing chain = new OptionChainRing(StrikePrice, underlier);
            chain.OptionCall = OptionCall;
            chain.OptionPut = OptionPut;

            return chain;
        }

        /// <summary>
        /// Lists which sides are set, 1 for put and 0 for call, with put first; the array is empty
        /// when both are null.
        /// </summary>
        public int[] GetPutCall
        {
            get
            {
                if (optionPut != null && optionCall != null)
                    return new int[] { 1, 0 };
                else if (optionPut != null)
                    return new int[] { 1 };
                else if (optionCall != null)
                    return new int[] { 0 };
                else
                    return new int[0];
            }
        }       
    }
}
