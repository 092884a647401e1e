namespace App.Charting
{
    using core.data;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    internal partial class RefreshScheduler : interfaces.ILocalizable
    {
        private ChartControl chartControl;
        private System.Collections.Generic.List<CacheAccessBinding> pendingBindings = new System.Collections.Generic.List<CacheAccessBinding>(5);
        private System.Collections.Generic.List<CacheAccessBinding> activeBindings = new System.Collections.Generic.List<CacheAccessBinding>(5);
        private System.Collections.Hashtable bindingsByCache;
        private System.EventHandler cacheChangedHandler;
        private bool refreshPending;
        private bool suspended;
        private System.Windows.Forms.Timer refreshTimer;
        private string loadingText = string.Empty;
        internal RefreshScheduler(ChartControl control)
        {
            chartControl = control;
            bindingsByCache = new System.Collections.Hashtable(6);
            cacheChangedHandler = new System.EventHandler(OnCacheChanged);
            refreshTimer = new System.Windows.Forms.Timer();
            refreshTimer.Tick += new System.EventHandler(OnTimerTick);
            refreshTimer.Enabled = true;
            refreshTimer.Interval = 444;
            refreshTimer.Stop();
        }
        public void Localize(string locale)
        {
            loadingText = utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString548());
        }
    }
}
