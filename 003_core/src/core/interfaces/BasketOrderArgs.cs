/*
 * Carries a list of trade requests as one basket event, with a callback passed to ParamEventArgs.
 * The list is stored by reference, not copied, so later changes by the caller show through.
 * Enumerating the basket walks that list directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using core.data;
using interfaces;
using utils;
using b = utils.resources.ResourceConverter;

namespace core.interfaces
{
    public class BasketOrderArgs : ParamEventArgs, IEnumerable<TradeArgs>
    {
        private List<TradeArgs> tradeArgs;

        public List<TradeArgs> TradeArgs
        {
            get { return tradeArgs; }
        }

        public bool BasketEmpty
        {
            get { return tradeArgs == null || tradeArgs.Count == 0; }
        }

        public data.BaseDataCache DataCache
        {
            get
            {
                // Returns the first trade's cache only when the list is non-empty and
                // DifferentVendors finds no second instance. An empty or mixed basket gives null.
                return (tradeArgs != null && tradeArgs.Count > 0 && !DifferentVendors)
                    ? tradeArgs[0].DataCache : null;
            }
        }

        public bool DifferentVendors
        {
            get
            {
                if (tradeArgs != null)
                {
                    // The first non-null cache met becomes the reference. A later entry whose
                    // cache is another instance, or null, returns true. Caches A, A, B give true
                    // at the third entry, and a null list gives false.
                    data.BaseDataCache dc = null;
                    foreach (TradeArgs args in tradeArgs)
                    {
                        if (dc == null)
                            dc = args.DataCache;
                        else if (!ReferenceEquals(dc, args.DataCache))
                            return true;
                    }
                }
                return false;
            }
        }

        public BasketOrderArgs(List<TradeArgs> tradeArgs, EventHandler callBack)
            : base(callBack)
        {
            this.tradeArgs = tradeArgs;
        }

        #region IEnumerable<TradeArgs> Members

        public IEnumerator<TradeArgs> GetEnumerator()
        {
            // Needs a non-null list: with null this throws NullReferenceException, whereas
            // BasketEmpty treats null as empty.
            return tradeArgs.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return tradeArgs.GetEnumerator();
        }

        #endregion
    }
}
