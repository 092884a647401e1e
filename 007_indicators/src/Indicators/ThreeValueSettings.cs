/*
 * Holds three integer settings, a period and an upper and a lower level, on top of the
 * single-series settings base, each read and written through a same-named method pair. The
 * converter attributes are numbered 1 on the getters and 2 on the setters, and the display order
 * runs from 10 to 12. All three start at 0, and Clone copies them along with the data provider and
 * the signature.
 */
using controls.settings;
using utils.settings;
using interfaces;
using interfaces.settings;
using core.components;
using core.utils;

namespace Indicators
{
    [Settings("lta023", typeof(ThreeValueSettings))]
    [TabPage("lta001", "lta001")]
    [ClassConverter("lta023", typeof(ThreeValueSettings))]
    class ThreeValueSettings : SingleSerieSettings
    {
        /// <summary>
        /// The setters store any int, so nothing here keeps upperLevel above lowerLevel or the
        /// period positive.
        /// </summary>
        private int period;
        private int upperLevel;
        private int lowerLevel;
        public ThreeValueSettings()
            : base()
        {

        }
        public override object Clone()
        {

            ThreeValueSettings clone = new ThreeValueSettings();

            clone.period = this.period;
            clone.upperLevel = this.upperLevel;
            clone.lowerLevel = this.lowerLevel;
            // A null provider stays null; otherwise the copy gets the provider's own Clone result
            // instead of the same reference.
            clone.DataProvider = this.DataProvider != null ? (SeriesObject)this.DataProvider.Clone() : null;
            clone.Signature = this.Signature;
            return clone;
        }

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int Period() { return period; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void Period(int value) { period = value; }

        /// <summary>
        /// The level getters continue the display order after the period, at 11 and 12, in the same
        /// category.
        /// </summary>
        [LocalizedDisplayName(11, "ind.upperLevel")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.upperLevel", typeof(int), 1)]
        public int UpperLevel() { return upperLevel; }

        [XmlValueCoverter("ind.upperLevel", typeof(int), 2)]
        public void UpperLevel(int value) { upperLevel = value; }

        [LocalizedDisplayName(12, "ind.lowerLevel")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lowerLevel", typeof(int), 1)]
        public int LowerLevel() { return lowerLevel; }

        [XmlValueCoverter("ind.lowerLevel", typeof(int), 2)]
        public void LowerLevel(int value) { lowerLevel = value; }
    }
}
