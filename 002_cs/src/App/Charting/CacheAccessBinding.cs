/*
 * Ties one data provider to a redraw flag. Attach subscribes OnProviderChanged to the provider's
 * NextBar event, and in TICK direction also to NewSeriesData. Each event sets changed and passes
 * the event on to the handler given to Attach. A poller calls TakeChanged, which reports a change
 * at most once per refreshInterval milliseconds and clears the flag when it does. Detach removes
 * the same subscriptions; they match because only the constructors set direction.
 */
namespace App.Charting
{
    using core.data;
    using interfaces;
    internal class CacheAccessBinding
    {
        private interfaces.IDataCacheAccessProvider accessProvider;
        private ChartPainter painter;
        private int refreshInterval;
        private ChartDataModel dataModel;
        private ChartHost chartHost;
        /// <summary>
        /// Defaults to TICK, so the two constructors that take no direction follow every tick as
        /// well as every new bar.
        /// </summary>
        private Direction direction = Direction.TICK;
        internal CacheAccessBinding(ChartPainter painter, IDataCacheAccessProvider provider, int interval)
        {
            this.painter = painter;
            accessProvider = provider;
            // An interval of 0 selects the default of 333 ms. Any other value is kept as given.
            if (interval != 0)
            {
                refreshInterval = interval;
                return;
            }
            refreshInterval = 333;
        }
        internal CacheAccessBinding(IDataCacheAccessProvider provider, int interval, ChartDataModel model)
        {
            dataModel = model;
            painter = null;
            accessProvider = provider;
            if (interval != 0)
            {
                refreshInterval = interval;
                return;
            }
            refreshInterval = 333;
        }
        internal CacheAccessBinding(IDataCacheAccessProvider provider, int interval, ChartHost host, Direction dir)
        {
            chartHost = host;
            direction = dir;
            painter = null;
            accessProvider = provider;
            if (interval != 0)
            {
                refreshInterval = interval;
                return;
            }
            refreshInterval = 333;
        }
        internal CacheAccessBinding(IDataCacheAccessProvider provider, int interval, Direction dir)
        {
            direction = dir;
            painter = null;
            accessProvider = provider;
            if (interval != 0)
            {
                refreshInterval = interval;
                return;
            }
            refreshInterval = 333;
        }
        private System.EventHandler handler;
        /// <summary>
        /// OnProviderChanged writes this flag and TakeChanged reads and clears it, hence volatile.
        /// </summary>
        private volatile bool changed;
        /// <summary>
        /// Starts at MinValue, so the first change after creation passes the interval check at
        /// once.
        /// </summary>
        private System.DateTime lastRefresh = System.DateTime.MinValue;
        internal IDataCacheAccessProvider Provider
        {
            get { return accessProvider; }
        }
        internal ChartHost Host
        {
            get { return chartHost; }
        }
        internal Direction Direction
        {
            get { return direction; }
        }
        /// <summary>The provider has its data.</summary>
        internal bool IsReady
        {
            get { return accessProvider.DataReady; }
        }
        /// <summary>Follows the provider: new ticks (TICK) or new bars only (BAR) mark the binding changed.</summary>
        internal void Attach(System.EventHandler onChanged)
        {
            handler = onChanged;
            if (direction == Direction.TICK)
            {
                accessProvider.NewSeriesData += new System.EventHandler(OnProviderChanged);
            }
            accessProvider.NextBar += new System.EventHandler(OnProviderChanged);
        }
        internal void Detach()
        {
            if (direction == Direction.TICK)
            {
                accessProvider.NewSeriesData -= new System.EventHandler(OnProviderChanged);
            }
            accessProvider.NextBar -= new System.EventHandler(OnProviderChanged);
            handler = null;
        }
        private void OnProviderChanged(object sender, System.EventArgs e)
        {
            changed = true;
            // The handler is copied to a local, so a Detach between the null check and the call
            // cannot leave a null delegate to invoke.
            System.EventHandler onChanged = handler;
            if (onChanged != null)
            {
                onChanged(this, e);
            }
        }
        /// <summary>The provider changed since the last call, and the refresh interval has passed: the chart is to be redrawn.</summary>
        internal bool TakeChanged()
        {
            // With the default 333 ms, a poll 200 ms after the last report returns false and keeps
            // the flag. A poll at 444 ms then reports it.
            if (!changed || (System.DateTime.Now - lastRefresh).TotalMilliseconds < refreshInterval)
            {
                return false;
            }
            changed = false;
            // The time is taken when a change is reported, so the interval is measured between
            // reports, not between provider events.
            lastRefresh = System.DateTime.Now;
            return true;
        }
        internal void MarkChanged()
        {
            changed = true;
        }
    }
}
