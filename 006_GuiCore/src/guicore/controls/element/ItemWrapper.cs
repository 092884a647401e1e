/*
 * Wraps an instrument, an account or both as a table item and exposes their data cache and
 * settings; the instrument wins whenever both are set. Every other ITableItem member is inert:
 * listeners and values are dropped, and getters return null, false, 0 or ValueBegin. Account,
 * Instrument, DataObject and ColumnCount are virtual, so derived items can override them.
 */
namespace guicore.controls.element
{
    using core;
    using core.data;
    using System;
    using utils;

    public class ItemWrapper : ITableItem, IDisposable
    {
        private Instrument instrument;
        private Account account;

        public ItemWrapper(Instrument inst) : this(inst, null)
        {
        }

        public ItemWrapper(Account acc) : this(null, acc)
        {
        }

        /// <summary>
        /// Either argument may be null; with both null, every data getter returns null.
        /// </summary>
        public ItemWrapper(Instrument inst, Account acc)
        {
            this.instrument = inst;
            this.account = acc;
        }

        public void addItemListener(IItemListener listener)
        {
        }

        public void Dispose()
        {
        }

        public string GetFormattedValue(int index) => 
            null;

        public string GetGroupingKey(string groupKey) => 
            null;

        public string GetGroupingParameter(int index) => 
            null;

        public object GetValue(int index) => 
            null;

        /// <summary>
        /// Returns ValueBegin for every column index.
        /// </summary>
        public ViewFormatOptions Difference(int column) => 
            ViewFormatOptions.ValueBegin;

        public void removeItemListener(IItemListener listener)
        {
        }

        public void SetValue(string bufferKey, object value)
        {
        }

        public void UpdateItem(bool fullUpdate)
        {
        }

        /// <summary>
        /// The instrument comes first, then the account. A set instrument with a null DataCache
        /// makes this getter throw NullReferenceException rather than fall back to the account.
        /// </summary>
        public SessionSettings SessionSettings
        {
            get
            {
                if (this.instrument != null)
                {
                    return this.instrument.DataCache.Settings;
                }
                if (this.account != null)
                {
                    return this.account.DataCache.Settings;
                }
                return null;
            }
        }

        /// <summary>
        /// Uses the same precedence as SessionSettings: the instrument's cache if there is an
        /// instrument, otherwise the account's, otherwise null.
        /// </summary>
        public BaseDataCache DataCache
        {
            get
            {
                if (this.instrument != null)
                {
                    return this.instrument.DataCache;
                }
                if (this.account != null)
                {
                    return this.account.DataCache;
                }
                return null;
            }
        }

        public virtual Account Account =>
            this.account;

        public virtual Instrument Instrument =>
            this.instrument;

        /// <summary>
        /// Returns the wrapped object itself, preferring the instrument.
        /// </summary>
        public virtual object DataObject
        {
            get
            {
                if (this.instrument != null)
                {
                    return this.instrument;
                }
                if (this.account != null)
                {
                    return this.account;
                }
                return null;
            }
        }

        public virtual int ColumnCount =>
            0;

        /// <summary>
        /// Always reports false, and the setter discards the value, as Tag's setter does.
        /// </summary>
        public bool Visible
        {
            get => 
                false;
            set
            {
            }
        }

        public ITableItemDescriptor TableItemDescriptor =>
            null;

        public global::interfaces.IDataCacheAccessControl ControlPoint =>
            null;

        public bool IsUpdated(int index) => 
            false;

        public object Tag
        {
            get => 
                null;
            set
            {
            }
        }
    }
}
