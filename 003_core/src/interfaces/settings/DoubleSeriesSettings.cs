/*
 * Adds a second input series to single-series settings, held in one SeriesObject that three
 * accessor pairs expose under different keys: the provider, the series index through a name
 * converter, and a hidden raw index. Setting the provider tries to keep the index chosen before.
 * The raw-index setter creates the SeriesObject when none exists yet, so a stored index can load
 * before a provider does.
 */
using controls.settings;
using utils.settings;
using interfaces.settings;
using interfaces;

namespace interfaces.settings
{
    public abstract class DoubleSeriesSettings : SingleSerieSettings
    {
        protected SeriesObject DataProviderSecond = null;

        [TypeConverterWrapper(typeof(SeriesTypeConverter))]
        [LocalizedDisplayName(3, "lta003_1")]
        [XmlValueCoverter("lta003_1", typeof(SeriesObject), 1)]
        [LocalizedCategory(1, "lta002")]
        [LocalizedDescription("lta003_1")]
        public SeriesObject getDataProviderNameSecond()
        {
            return DataProviderSecond;
        }
        [XmlValueCoverter("lta003_1", typeof(SeriesObject), 2)]
        public void setDataProviderNameSecond(SeriesObject value)
        {
            // Carries the old index over. With the same provider it is kept outright; with another
            // provider it is kept only if that provider names a series at that index. For example,
            // old index 2 and a new provider with a name for series 2 keep 2, but if that name is
            // empty, value keeps its own index.
            if (DataProviderSecond != null && value != null)
            {
                if (DataProviderSecond.DataProvider == value.DataProvider)
                {
                    value.setSeriesIndex(DataProviderSecond.getSeriesIndex());
                }
                else
                {
                    string seriesName = value.DataProvider.GetSeriesName(DataProviderSecond.getSeriesIndex());
                    if (!string.IsNullOrEmpty(seriesName))
                    {
                        value.setSeriesIndex(DataProviderSecond.getSeriesIndex());
                    }
                }
            }
            DataProviderSecond = value;
        }

        [LocalizedCategory(1, "lta002")]
        [TypeConverterWrapper(typeof(SeriesNameTypeConverter))]
        [LocalizedDescription("lta004_1")]
        [LocalizedDisplayName(4, "lta004_1")]
        [XmlValueCoverter("lta004_1", typeof(SeriesObject), 1)]
        public SeriesObject getDataSeriesIndexSecond()
        {
            return DataProviderSecond;
        }
        [XmlValueCoverter("lta004_1", typeof(SeriesObject), 2)]
        public void setDataSeriesIndexSecond(SeriesObject value)
        {
            if (value != null) DataProviderSecond.setSeriesIndex(value.getSeriesIndex());
        }

        [XmlValueCoverter("lta001", typeof(int), 1)]
        [HiddenProperty]
        public int getSeriesIndexSecond()
        {
            // Reports 0 while no second series has been set.
            if (DataProviderSecond != null)
                return DataProviderSecond.getSeriesIndex();
            else
                return 0;
        }
        [XmlValueCoverter("lta001", typeof(int), 2)]
        public void setSeriesIndexSecond(int value)
        {
            if (DataProviderSecond == null)
                DataProviderSecond = new SeriesObject(null, value, null, null);
            else
                DataProviderSecond.setSeriesIndex(value);
        }
    }
}
