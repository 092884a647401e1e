/*
 * Holds five integer settings for a color indicator's settings page: a period, a smoothing period,
 * a moving-average method, and an upper and a lower level. Clone makes a deep copy of them. Each
 * value is exposed through a getter and setter method pair. Their attributes bind the pair to a
 * localized display name with order 10 to 14, the shared category and an XML value key. Every
 * getter is tagged 1 and its setter 2.
 */
using interfaces;
using interfaces.settings;
using utils.settings;

namespace Indicators
{
    [controls.settings.SettingsAttribute("dravevan026", typeof(ExtendedColorSettings))]
    [controls.settings.TabPageAttribute("dravevan001", "dravevan001")]
    [ClassConverter("dravevan026", typeof(ExtendedColorSettings))]
    internal class ExtendedColorSettings : SingleSettings
    {
        private int period;
        private int smoothPeriod;
        private int maMethod;
        private int upperLevel;
        private int lowerLevel;
        public ExtendedColorSettings()
            : base()
        {
        }

        /// <summary>
        /// Copies into a fresh instance. The data provider is cloned, so the copy never shares it,
        /// and a null provider stays null. The signature and all five integers are assigned
        /// directly, so editing the copy leaves this object unchanged.
        /// </summary>
        public override object Clone()
        {
            ExtendedColorSettings next = new ExtendedColorSettings();
            next.DataProvider = (this.DataProvider != null) ? (SeriesObject)this.DataProvider.Clone() : null;
            next.Signature = this.Signature;
            next.period = this.period;
            next.smoothPeriod = this.smoothPeriod;
            next.maMethod = this.maMethod;
            next.upperLevel = this.upperLevel;
            next.lowerLevel = this.lowerLevel;
            return next;
        }

        [controls.settings.LocalizedDisplayName(10, "ind.period")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int Period() { return period; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void Period(int value) { period = value; }

        [controls.settings.LocalizedDisplayName(11, "ind.smoothPeriod")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.smoothPeriod", typeof(int), 1)]
        public int SmoothPeriod() { return smoothPeriod; }

        [XmlValueCoverter("ind.smoothPeriod", typeof(int), 2)]
        public void SmoothPeriod(int value) { smoothPeriod = value; }

        /// <summary>
        /// The method is kept as a plain int, and this setter stores any value without checking it
        /// against a set of methods.
        /// </summary>
        [controls.settings.LocalizedDisplayName(12, "ind.maMethod")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.maMethod", typeof(int), 1)]
        public int MaMethod() { return maMethod; }

        [XmlValueCoverter("ind.maMethod", typeof(int), 2)]
        public void MaMethod(int value) { maMethod = value; }

        /// <summary>
        /// The two levels are separate fields with no check that upperLevel is above lowerLevel.
        /// Either setter accepts any int, including negatives and zero.
        /// </summary>
        [controls.settings.LocalizedDisplayName(13, "ind.upperLevel")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.upperLevel", typeof(int), 1)]
        public int UpperLevel() { return upperLevel; }

        [XmlValueCoverter("ind.upperLevel", typeof(int), 2)]
        public void UpperLevel(int value) { upperLevel = value; }

        [controls.settings.LocalizedDisplayName(14, "ind.lowerLevel")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lowerLevel", typeof(int), 1)]
        public int LowerLevel() { return lowerLevel; }

        [XmlValueCoverter("ind.lowerLevel", typeof(int), 2)]
        public void LowerLevel(int value) { lowerLevel = value; }
    }
}
