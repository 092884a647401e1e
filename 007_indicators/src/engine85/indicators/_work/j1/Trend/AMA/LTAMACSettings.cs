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
    }
}
