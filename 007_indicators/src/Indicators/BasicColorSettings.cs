/*
 * Holds the two integer periods for a color indicator's settings page and makes a deep copy of
 * them on Clone. Each period is exposed through a getter and setter method pair. Their attributes
 * bind the pair to a localized display name, a category and an XML value key. Every getter carries
 * 1 as the last argument and its setter carries 2.
 */
using interfaces;
using interfaces.settings;
using utils.settings;

namespace Indicators
{
    [controls.settings.SettingsAttribute("dravevan028", typeof(BasicColorSettings))]
    [ClassConverter("dravevan028", typeof(BasicColorSettings))]
    [controls.settings.TabPageAttribute("dravevan001", "dravevan001")]
    internal class BasicColorSettings : SingleSettings
    {
        private int firstPeriod;
        private int secondPeriod;
        public BasicColorSettings()
            : base()
        {
        }

        /// <summary>
        /// Builds an independent copy. The data provider is cloned rather than shared, a null
        /// provider stays null, and the signature and both periods are assigned directly.
        /// </summary>
        public override object Clone()
        {
            BasicColorSettings next = new BasicColorSettings();
            next.DataProvider = (this.DataProvider != null) ? (SeriesObject)this.DataProvider.Clone() : null;
            next.Signature = this.Signature;
            next.firstPeriod = this.firstPeriod;
            next.secondPeriod = this.secondPeriod; 
            return next;
        }

        /// <summary>
        /// Both methods of this pair and of the LongPeriod pair read and write only the private
        /// field named in their bodies, with no range check.
        /// </summary>
        [controls.settings.LocalizedDisplayName(10, "ind.period")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int ShortPeriod() { return firstPeriod; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void ShortPeriod(int value) { firstPeriod = value; }

        [controls.settings.LocalizedDisplayName(11, "ind.maMethod")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.maMethod", typeof(int), 1)]
        public int LongPeriod() { return secondPeriod; }

        [XmlValueCoverter("ind.maMethod", typeof(int), 2)]
        public void LongPeriod(int value) { secondPeriod = value; }
    }
}
