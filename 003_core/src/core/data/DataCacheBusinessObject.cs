/*
 * Base for objects that belong to a data cache: it keeps the owning cache, a disposed flag and a
 * lock-guarded busy flag, and raises update and change events through virtual hooks.
 * UpdateByMessage does nothing and CompareTo reports every pair as equal unless a subclass
 * overrides them.
 */
using System;
using App.Settings;
using core.messages;

namespace core.data
{

    public class DataCacheBusinessObject : IDisposable, IComparable
    {
        private bool disposed;
        private BaseDataCache dataCache;
        private bool busy;

        protected DataCacheBusinessObject(BaseDataCache dataCache)
        {
            this.dataCache = dataCache;
        }

        public BaseDataCache DataCache
        {
            get => dataCache;
            set => dataCache = value;
        }

        public virtual void UpdateByMessage(Message msg)
        {
        }

        public bool Disposed => disposed;

        /// <summary>
        /// Only sets the flag; the cache reference and event subscribers are kept.
        /// </summary>
        public virtual void Dispose()
        {
            disposed = true;
        }

        /// <summary>
        /// Works as test-and-set: passing true returns the previous value, so the caller that gets
        /// false is the one that turned busy on; passing false always returns false. Locking on
        /// this object keeps it in step with Busy.
        /// </summary>
        public bool SetBusy(bool value)
        {
            lock (this)
            {
                if (value)
                {
                    bool prev = busy;
                    busy = true;
                    return prev;
                }
                busy = false;
            }
            return false;
        }

        public bool Busy
        {
            get
            {
                lock (this)
                {
                    return busy;
                }
            }
        }

        public virtual string VendorName => DataCache?.VendorName;

        public virtual string GetVendorName()
        {
            string vendorPostfix = "";
            // The postfix is built only when the cache has a parent multi-cache that is not
            // single-connection; with no cache, no parent, or a single connection the result is an
            // empty string.
            if (DataCache != null && DataCache.ParentMultiCache != null && !DataCache.ParentMultiCache.IsSingleConnection)
                vendorPostfix = StringTable.DecodeString103() + DataCache.VendorName + StringTable.DecodeString104();
            return vendorPostfix;
        }

        public event EventHandler UpdateEvent;

        /// <summary>
        /// Checks for subscribers first so nothing is invoked on a null delegate; handlers receive
        /// this object as sender.
        /// </summary>
        public virtual void OnUpdate(EventArgs e)
        {
            if (UpdateEvent != null)
            {
                UpdateEvent.Invoke(this, e);
            }
        }

        public event EventHandler ChangeEvent;

        public virtual void OnChange(EventArgs e)
        {
            if (ChangeEvent != null)
            {
                ChangeEvent.Invoke(this, e);
            }
        }

        public virtual int CompareTo(object obj)
        {
            return 0;
        }
    }
}
