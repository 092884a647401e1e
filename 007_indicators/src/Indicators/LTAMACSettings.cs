/*
 * Holds three integer settings beside the inherited data provider and signature. The framework
 * reaches them through paired getter and setter methods named mm, mn and mo. Each pair shares one
 * XmlValueCoverter key, marked 1 on the getter and 2 on the setter. Clone gives the framework a
 * separate object to edit.
 */
using controls.settings;
using utils.settings;

namespace Indicators
{
    [SettingsAttribute("dravevan027", typeof(LevelSettings))]
    [ClassConverterAttribute("dravevan027", typeof(LevelSettings))]
    [TabPageAttribute("dravevan001", "dravevan001")]
    class LevelSettings : interfaces.settings.SingleSettings
    {
        private int mFastPeriods;
        private int mSlowPeriods;
        private int mSignalPeriods;

        /// <summary>
        /// The provider is copied through its own Clone, and a null provider stays null. The
        /// signature and all three ints are copied as values.
        /// </summary>
        public override object Clone()
        {
            LevelSettings copy = new LevelSettings ();

            copy.DataProvider = DataProvider == null ? null : (interfaces.SeriesObject)DataProvider.Clone ();
            copy.Signature = Signature;
            copy.mFastPeriods = mFastPeriods;
            copy.mSlowPeriods = mSlowPeriods;
            copy.mSignalPeriods = mSignalPeriods;

            return copy;
        }

        /// <summary>
        /// ind.period holds mFastPeriods, ind.upperLevel holds mSlowPeriods and ind.lowerLevel
        /// holds mSignalPeriods.
        /// </summary>
        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int mm() { return mFastPeriods; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void mm(int value) { mFastPeriods = value; }

        [LocalizedDisplayName(11, "ind.upperLevel")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.upperLevel", typeof(int), 1)]
        public int mn() { return mSlowPeriods; }

        [XmlValueCoverter("ind.upperLevel", typeof(int), 2)]
        public void mn(int value) { mSlowPeriods = value; }

        [LocalizedDisplayName(12, "ind.lowerLevel")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lowerLevel", typeof(int), 1)]
        public int mo() { return mSignalPeriods; }

        [XmlValueCoverter("ind.lowerLevel", typeof(int), 2)]
        public void mo(int value) { mSignalPeriods = value; }
    }
}
