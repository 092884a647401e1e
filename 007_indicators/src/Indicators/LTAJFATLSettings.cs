/*
 * Holds one double and four colours beside the inherited data provider and signature, for the
 * settings framework. Each value has a getter method and a setter method of the same name. The
 * pair is linked by one converter key, marked 1 on the getter and 2 on the setter. Clone produces
 * the copy the framework edits.
 */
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
        /// <summary>
        /// The provider is copied through its own Clone, and a null provider stays null. The
        /// signature and the four colour fields are copied as values.
        /// </summary>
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

        /// <summary>
        /// ne gets and sets mUnused, stored as a double under the ind.scale key.
        /// </summary>
        [LocalizedDisplayName(10, "ind.scale")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.scale", typeof(double), 1)]
        public double ne() { return mUnused; }

        [XmlValueCoverter("ind.scale", typeof(double), 2)]
        public void ne(double value) { mUnused = value; }

        /// <summary>
        /// Keys and fields don't match by name: ind.greenColor is mUpColor, ind.fadeColor is
        /// mDownColor, ind.fakeColor is mSmoothingColor and ind.squatColor is mLineColor.
        /// </summary>
        [LocalizedDisplayName(11, "ind.greenColor")]
        [LocalizedCategory(2, "lta001")]
        [ColorConverter("ind.greenColor", 1)]
        public Color nf() { return mUpColor; }

        [ColorConverter("ind.greenColor", 2)]
        public void nf(Color value) { mUpColor = value; }

        [LocalizedDisplayName(12, "ind.fadeColor")]
        [LocalizedCategory(2, "lta001")]
        [ColorConverter("ind.fadeColor", 1)]
        public Color ng() { return mDownColor; }

        [ColorConverter("ind.fadeColor", 2)]
        public void ng(Color value) { mDownColor = value; }

        [LocalizedDisplayName(13, "ind.fakeColor")]
        [LocalizedCategory(2, "lta001")]
        [ColorConverter("ind.fakeColor", 1)]
        public Color nh() { return mSmoothingColor; }

        [ColorConverter("ind.fakeColor", 2)]
        public void nh(Color value) { mSmoothingColor = value; }

        [LocalizedDisplayName(14, "ind.squatColor")]
        [LocalizedCategory(2, "lta001")]
        [ColorConverter("ind.squatColor", 1)]
        public Color ni() { return mLineColor; }

        [ColorConverter("ind.squatColor", 2)]
        public void ni(Color value) { mLineColor = value; }
    }
}
