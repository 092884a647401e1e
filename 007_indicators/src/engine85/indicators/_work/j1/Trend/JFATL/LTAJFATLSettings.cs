using controls.settings;
using utils.settings;
using System.Drawing;

namespace Indicators
{  
    [SettingsAttribute("dravevan010", typeof(StyleSettings))]
    [ClassConverterAttribute("dravevan010", typeof(StyleSettings))]
    [TabPageAttribute("dravevan001", "dravevan001")]
    class StyleSettings : interfaces.settings.SingleSettings
    {
        public override object Clone()
        {
            StyleSettings copy = new StyleSettings ();

            copy.DataProvider = DataProvider == null ? null : (interfaces.SeriesObject)DataProvider.Clone ();
            copy.Signature = Signature;
            copy.mUpColor = mUpColor;
            copy.mDownColor = mDownColor;
            copy.mSmoothingColor = mSmoothingColor;
            copy.mLineColor = mLineColor;

            return copy;
        }

        double mUnused;
        Color mLineColor;
        Color mDownColor, mUpColor, mSmoothingColor;
    }
}
