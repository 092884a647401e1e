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
        private Direction direction = Direction.TICK;
        internal CacheAccessBinding(ChartPainter painter, IDataCacheAccessProvider provider, int interval)
        {
            this.painter = painter;
            accessProvider = provider;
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
    }
}
