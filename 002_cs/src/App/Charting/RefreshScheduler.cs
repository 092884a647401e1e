/*
 * Decides when a chart redraws while its data providers load and update. Bind gives each provider
 * one CacheAccessBinding, kept in bindingsByCache and listed as pending until its provider has
 * data and as active after that. Every binding reports changes to OnCacheChanged, which only sets
 * refreshPending. A WinForms timer runs while any binding exists: it moves ready bindings to the
 * active list, collects their change flags, shows loading progress, and calls the chart's
 * RefreshData when anything changed. While Suspended is set, ticks do nothing.
 */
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
            // Enabling and then stopping leaves the timer off, with a 444 ms interval, until Bind
            // starts it.
            refreshTimer.Enabled = true;
            refreshTimer.Interval = 444;
            refreshTimer.Stop();
        }
        public void Localize(string locale)
        {
            loadingText = utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString548());
        }
        /// <summary>Follows a data provider of the chart (refreshing the pane of host); until it has its data it counts as loading.</summary>
        internal void Bind(interfaces.IDataCacheAccessProvider provider, ChartHost host, Direction direction)
        {
            // Binding a provider twice replaces its old binding instead of subscribing a second
            // time.
            Unbind(provider);
            CacheAccessBinding binding = new CacheAccessBinding(provider, chartControl.RefreshInterval, host, direction);
            binding.Attach(cacheChangedHandler);
            bindingsByCache[provider] = binding;
            if (binding.IsReady)
            {
                activeBindings.Add(binding);
                // A provider that already has data counts as changed at once, so the first tick
                // draws it.
                binding.MarkChanged();
            }
            else
            {
                pendingBindings.Add(binding);
            }
            refreshTimer.Start();
        }
        internal void Unbind(interfaces.IDataCacheAccessProvider provider)
        {
            if (provider == null)
            {
                return;
            }
            CacheAccessBinding binding = bindingsByCache[provider] as CacheAccessBinding;
            if (binding != null)
            {
                binding.Detach();
                bindingsByCache.Remove(provider);
                pendingBindings.Remove(binding);
                activeBindings.Remove(binding);
            }
            // The timer runs only while some provider is bound.
            if (bindingsByCache.Count == 0)
            {
                refreshTimer.Stop();
            }
        }
        /// <summary>No redraws (while the chart is rebuilt).</summary>
        internal bool Suspended
        {
            get { return suspended; }
            set { suspended = value; }
        }
        /// <summary>Some provider is still loading.</summary>
        internal bool IsLoading
        {
            get { return pendingBindings.Count > 0; }
        }
        /// <summary>"Loading..." with the percent loaded.</summary>
        internal string LoadingText
        {
            get
            {
                double percent = 0;
                foreach (CacheAccessBinding binding in pendingBindings)
                {
                    // The most advanced pending provider sets the percent: providers at 40 and 75
                    // give the loading text with 75%. Zero shows the text alone. loadingText stays
                    // empty until Localize runs.
                    percent = System.Math.Max(percent, binding.Provider.GetLoadingDataPercent());
                }
                return percent > 0 ? loadingText + " " + percent.ToString("0") + "%" : loadingText;
            }
        }
        /// <summary>A provider got data, or the chart's instrument a quote (on its own thread): only marks the chart for the next tick.</summary>
        internal void OnCacheChanged(object sender, System.EventArgs e)
        {
            // Every binding calls this handler, so any provider event causes a redraw on the next
            // tick, whatever that binding's own interval.
            refreshPending = true;
        }
        /// <summary>Moves the providers that finished loading to the active ones and redraws the chart when some data changed.</summary>
        private void OnTimerTick(object sender, System.EventArgs e)
        {
            if (suspended)
            {
                return;
            }
            bool refresh = false;
            // A copy is walked because ready bindings are removed from the list inside the loop.
            foreach (CacheAccessBinding binding in pendingBindings.ToArray())
            {
                if (binding.IsReady)
                {
                    pendingBindings.Remove(binding);
                    activeBindings.Add(binding);
                    refresh = true;
                }
            }
            foreach (CacheAccessBinding binding in activeBindings)
            {
                // Every active binding is asked, even after one has reported, so each clears its
                // flag in the same tick.
                if (binding.TakeChanged())
                {
                    refresh = true;
                }
            }
            if (pendingBindings.Count > 0)
            {
                // The status shows loading progress on every tick while any provider is pending.
                chartControl.SetStatus(LoadingText);
            }
            if (refresh || refreshPending)
            {
                refreshPending = false;
                chartControl.RefreshData();
            }
        }
        internal void Dispose()
        {
            // Bindings are detached from their providers before the lists are cleared and the
            // timer is disposed.
            foreach (CacheAccessBinding binding in new System.Collections.ArrayList(bindingsByCache.Values))
            {
                binding.Detach();
            }
            bindingsByCache.Clear();
            pendingBindings.Clear();
            activeBindings.Clear();
            refreshTimer.Stop();
            refreshTimer.Dispose();
        }
    }
}
