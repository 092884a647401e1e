/*
 * Holds three integer settings beside the inherited data provider and signature, for the settings
 * framework to show, store and copy. Each int has a property whose getter and setter share one
 * XmlValueCoverter key, marked 1 on the getter and 2 on the setter. Clone gives the framework a
 * separate object to edit.
 */
using controls.settings;
using utils.settings;

namespace Indicators
{
    [SettingsAttribute("dravevan017", typeof(BandSettings))]
    [ClassConverterAttribute("dravevan017", typeof(BandSettings))]
    [TabPageAttribute("dravevan001", "dravevan001")]
    class BandSettings : interfaces.settings.SingleSettings
    {
        private int mLevelType;
        private int mLevelCount;
        private int mMinDistance;
        /// <summary>
        /// Clone is called on the data provider instead of sharing the reference, and a null
        /// provider stays null.
        /// </summary>
        public override object Clone()
        {
            BandSettings res = new BandSettings();

            res.mLevelType = mLevelType;
            res.mLevelCount = mLevelCount;
            res.mMinDistance = mMinDistance;

            res.DataProvider = DataProvider == null ? null : (interfaces.SeriesObject)DataProvider.Clone();
            res.Signature = Signature;

            return res;
        }

        /// <summary>
        /// The property names don't follow the fields: Period maps to mLevelType, FastMa to
        /// mLevelCount and SlowMa to mMinDistance. All three are in category lta001.
        /// </summary>
        [LocalizedDisplayName(10, "ind.tenkanPeriod")]
        [LocalizedCategory(2, "lta001")]
        public int Period
        {
            [XmlValueCoverter("ind.tenkanPeriod", typeof(int), 1)]
            get { return mLevelType; }
            [XmlValueCoverter("ind.tenkanPeriod", typeof(int), 2)]
            set { mLevelType = value; }
        }

        [LocalizedDisplayName(11, "ind.kijunPeriod")]
        [LocalizedCategory(2, "lta001")]
        public int FastMa
        {
            [XmlValueCoverter("ind.kijunPeriod", typeof(int), 1)]
            get { return mLevelCount; }
            [XmlValueCoverter("ind.kijunPeriod", typeof(int), 2)]
            set { mLevelCount = value; }
        }

        [LocalizedDisplayName(12, "ind.senkouPeriod")]
        [LocalizedCategory(2, "lta001")]
        public int SlowMa
        {
            [XmlValueCoverter("ind.senkouPeriod", typeof(int), 1)]
            get { return mMinDistance; }
            [XmlValueCoverter("ind.senkouPeriod", typeof(int), 2)]
            set { mMinDistance = value; }
        }
    }
}
