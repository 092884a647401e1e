/*
 * Abstract base for settings that point at one series of a data provider and carry a signature
 * string. The provider and the signature are each read and written through a get/set method pair
 * whose attributes share a key, and setting a new provider tries to keep the series index chosen
 * on the old one.
 */
using System;
using controls.settings;
using utils.settings;

namespace interfaces.settings
{
    public abstract class SingleSettings : ICloneable
    {
        protected SeriesObject DataProvider;
        protected string Signature = "";

        public abstract object Clone();

        [TypeConverterWrapper(typeof(SeriesTypeConverter))]
        [LocalizedDescription("lta003")]
        [LocalizedCategory(1, "lta002")]
        [XmlValueCoverter("lta003", typeof(SeriesObject), 1)]
        [LocalizedDisplayName(1, "lta003")]
        public SeriesObject getDataProviderName()
        {
            return DataProvider;
        }

        [XmlValueCoverter("lta003", typeof(SeriesObject), 2)]
        public void setDataProviderName(SeriesObject value)
        {
            setDataProviderNameCore(value);
        }

        protected virtual void setDataProviderNameCore(SeriesObject value)
        {
            // The index is carried over only when both old and new are non-null: the same
            // underlying provider keeps it outright, while a different one keeps it only if it has
            // a non-empty series name at that index, so index 3 with no name there leaves the new
            // value's own index.
            if (DataProvider != null && value != null)
            {
                if (ReferenceEquals(DataProvider.DataProvider, value.DataProvider))
                {
                    value.setSeriesIndex(DataProvider.getSeriesIndex());
                }
                else
                {
                    string seriesName = value.DataProvider.GetSeriesName(DataProvider.getSeriesIndex());
                    if (!string.IsNullOrEmpty(seriesName))
                        value.setSeriesIndex(DataProvider.getSeriesIndex());
                }
            }
            // Assigned in every case, including null.
            DataProvider = value;
        }

        [LocalizedDescription("lta07503")]
        [XmlValueCoverter("lta07503", typeof(string), 1)]
        [LocalizedDisplayName(int.MaxValue, "lta07503")]
        [LocalizedCategory(2, "lta001")]
        public string getSignature()
        {
            return Signature;
        }

        [XmlValueCoverter("lta07503", typeof(string), 2)]
        public void setSignature(string value)
        {
            Signature = value;
        }
    }
}
