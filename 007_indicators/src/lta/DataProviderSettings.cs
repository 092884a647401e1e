using interfaces;
using interfaces.settings;
using masters;

using controls.settings;
using interfaces.data;

namespace Indicators
{
    [utils.settings.ClassConverter("lta040", typeof(DataProviderSettings))]
    [SettingsAttribute("lta040", typeof(DataProviderSettings))]
    [TabPageAttribute("lta001", "lta001")]
    class DataProviderSettings : SingleSettings
    {
        protected override void setDataProviderNameCore(SeriesObject value)
        {
            IDataCacheAccessProvider oDataProvider, nDataProvider;
            oDataProvider = getDataProviderName() != null ? (IDataCacheAccessProvider)((SeriesObject)getDataProviderName()).DataProvider : null;
            nDataProvider = value != null ? (IDataCacheAccessProvider)value.DataProvider : null;
            if (oDataProvider != nDataProvider)
            {
                if (nDataProvider != null)
                if (nDataProvider.SeriesCount>3)
                    {
                        firstSeriesIndex = 2;
                        secondSeriesIndex = 3;
                    }
                    else
                    {
                        firstSeriesIndex = 0;
                        secondSeriesIndex = 0;
                    }
                else
                {
                    firstSeriesIndex = -1;
                    secondSeriesIndex = -1;
                }
            }
            base.setDataProviderNameCore(value);
        }

        private int firstSeriesIndex;
        private int secondSeriesIndex;
        private int extraIndex;
        private double threshold;

        public override object Clone()
        {
            DataProviderSettings r = new DataProviderSettings();
            r.firstSeriesIndex = this.firstSeriesIndex;
            r.secondSeriesIndex = this.secondSeriesIndex;
            r.extraIndex = this.extraIndex;
            r.threshold = this.threshold;

            r.DataProvider = this.DataProvider != null ? (SeriesObject)this.DataProvider.Clone() : null;
            r.Signature = this.Signature;
            return r;
        }
    }
}
