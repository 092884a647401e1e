/*
 * Settings base that adds a second input series to the inherited settings, read and written
 * through a getter and setter pair that carry the display and XML converter attributes.
 */
using controls.settings;
using utils.settings;

namespace interfaces.settings
{
    /// <summary>
    /// Базовый класс для настроек, содержащих в себе два входных значения.
    /// </summary>
    public abstract class DoubleSettings : SingleSettings
    {
        #region Fields

        protected SeriesObject DataProviderSecond;

        #endregion

        #region Methods

        /// <summary>
        /// Возвращает второе входное значение данного объекта.
        /// </summary>
        [LocalizedCategory(1, "lta002")]
        [XmlValueCoverterAttribute("lta003_1", typeof(SeriesObject), 1)]
        [TypeConverterWrapper(typeof(SeriesTypeConverter))]
        [LocalizedDescription("lta003_1")]
        [LocalizedDisplayName(3, "lta003_1")]
        public SeriesObject getDataProviderNameSecond()
        {
            return this.DataProviderSecond;
        }

        [XmlValueCoverterAttribute("lta003_1", typeof(SeriesObject), 2)]
        public void setDataProviderNameSecond(SeriesObject value)
        {
            // If the new value refers to the same data provider as the current one, it takes over
            // the current series index, so the series already chosen is kept rather than the
            // incoming index.
            if (this.DataProviderSecond != null &&
                value != null &&
                this.DataProviderSecond.DataProvider == value.DataProvider)
            {
                value.setSeriesIndex(this.DataProviderSecond.getSeriesIndex());
            }
            this.DataProviderSecond = value;
        }

        #endregion
    }
}
