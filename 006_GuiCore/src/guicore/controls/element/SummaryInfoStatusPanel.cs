/*
 * A status bar panel that shows the balance plus profit of one account on each Tick, and blank
 * text when there is none. The account starts as the main account of the first active cache. It is
 * replaced by every cache load event and by the VendorName setter, and cleared when its cache is
 * removed. Event subscriptions made on the MultiDataCache in the constructor are undone in
 * Dispose.
 */
using System;

namespace guicore.controls.element
{
    public class SummaryInfoStatusPanel : Crownwood.DotNetMagic.Controls.StatusPanel, App.Layout.ITickable, global::interfaces.ILocalizable
    {
        private System.Text.StringBuilder builder = new System.Text.StringBuilder();
        private core.MultiDataCache controlPoint;
        private core.data.Account mainAccount;
        public SummaryInfoStatusPanel(core.MultiDataCache controlPoint)
        {
            this.controlPoint = controlPoint;
            this.controlPoint.OnLoadEvent += new EventHandler(dataCache_OnLoadEvent);
            this.controlPoint.OnRemoveDataCacheEvent +=
                    new core.data.DataCacheListDelegate(controlPoint_OnRemoveDataCacheEvent);
            // Using the first active cache gives the panel an account without waiting for the next
            // load event.
            core.data.BaseDataCache[] activeCaches = this.controlPoint.ActiveCaches;
            if (activeCaches != null && activeCaches.Length > 0)
                dataCache_OnLoadEvent(activeCaches[0], EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            // Removing a freshly created delegate works because delegates compare equal by target
            // and method.
            this.controlPoint.OnLoadEvent -= new EventHandler(dataCache_OnLoadEvent);
            this.controlPoint.OnRemoveDataCacheEvent -=
                    new core.data.DataCacheListDelegate(controlPoint_OnRemoveDataCacheEvent);
            base.Dispose(disposing);
        }

        #region Properties VendorName
        public string VendorName
        {
            get
            {
                if (mainAccount == null)
                    return "";
                return mainAccount.GetVendorName();
            }

            set
            {
                // An unknown name leaves the current account in place, since a null result from
                // GetDataCache is ignored.
                if (VendorName != value)
                {
                    core.data.BaseDataCache dataCache = this.controlPoint.GetDataCache(value);
                    if (dataCache != null)
                        mainAccount = dataCache.MainAccount;
                }
            }
        }

        #endregion

        private void controlPoint_OnRemoveDataCacheEvent(
            System.Collections.Generic.List<core.data.BaseDataCache> dataCaches)
        {
            // Reads the field once so that every cache in the loop is compared against the same
            // account.
            core.data.Account account = mainAccount;
            if (account != null)
            {
                foreach (core.data.BaseDataCache dataCache in dataCaches)
                {
                    if (dataCache == account.DataCache)
                    {
                        mainAccount = null;
                    }
                }
            }
        }
        private void dataCache_OnLoadEvent(object obj, EventArgs args)
        {
            core.data.BaseDataCache dataCache = (core.data.BaseDataCache)obj;
            // The last cache to load supplies the account shown.
            mainAccount = dataCache.MainAccount; ;
        }

        #region ITickable Members

        public void Tick()
        {
            core.data.Account account = mainAccount;

            if (account != null && account.DataCache.Loaded)
            {
                // Example: a balance of 1000 and a profit of -50 give 950, formatted by
                // Account.FormatValue for this account and appended after the translated label and
                // a fixed string.
                double sum = account.Balance + account.Profit;

                string resource = App.Forms.StringTable.LoadText113();
                resource = utils.resources.ResourceConverter.GetString(resource);

                Text = resource + App.Forms.StringTable.LoadText114() + core.data.Account.FormatValue(sum, account);
            }
            else
                Text = "";
        }

        #endregion

        #region ILocalizable Members

        public void Localize(string locale)
        {
        }

        #endregion
    }
}
