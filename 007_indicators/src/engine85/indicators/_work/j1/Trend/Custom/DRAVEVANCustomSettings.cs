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
    }
}
