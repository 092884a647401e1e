/*
 * Lets settings choose their data series either as a SeriesObject or as a plain int index, both
 * backed by DataProvider. The XmlValueCoverter attributes pair each getter (1) with its setter (2)
 * under a shared key.
 */
using core.utils;
using System;
using core.data;
using utils.settings;
using controls.settings;

namespace interfaces.settings {
    public abstract class SingleSerieSettings : SingleSettings {
        #region Serie Index
        [XmlValueCoverter("lta004", typeof(SeriesObject), 1)]
        [TypeConverterWrapper(typeof(SeriesNameTypeConverter))]
        [LocalizedCategory(1, "lta002")]
        [LocalizedDisplayName(2, "lta004")]
        [LocalizedDescription("lta004")]
        public SeriesObject getDataSeriesIndex() {
            return DataProvider;
        }

        [XmlValueCoverter("lta004", typeof(SeriesObject), 2)]
        public void setDataSeriesIndex(SeriesObject value) {
            setDataSeriesIndexCore(value);
        }
        
        /// <summary>
        /// Ignores null and copies only the index into the existing DataProvider, which must not be
        /// null here.
        /// </summary>
        protected virtual void setDataSeriesIndexCore(SeriesObject value) {
            if (value != null) {
                DataProvider.setSeriesIndex(value.getSeriesIndex());
            }
        }

        [XmlValueCoverter("lta000", typeof(int), 1)]
        [HiddenProperty]
        public int getSeriesIndex() {
            // With no DataProvider yet, index 0 is reported.
            if (DataProvider != null) {
                return (DataProvider.getSeriesIndex());
            }
            return 0;
        }

        [XmlValueCoverter("lta000", typeof(int), 2)]
        public void setSeriesIndex(int value) {
            // The first index set creates a SeriesObject holding only that index, with its other
            // arguments null.
            if (DataProvider == null) {
                DataProvider = new SeriesObject(null, value, null, null);
                return;
            }
            DataProvider.setSeriesIndex(value);
        }

        #endregion
    }
}
