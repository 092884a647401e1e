/*
 * Holds the two series, the signature, the two integer bar offsets and the rounding digits that
 * DifferenceIndicator reads and writes. Its attributes register it under one identifier for both
 * settings and class conversion.
 */
using interfaces;
using interfaces.settings;
using controls.settings;
using utils.settings;

namespace Indicators
{
    [Settings("vbldr001", typeof(DifferenceSettings))]
    [ClassConverter("vbldr001", typeof(DifferenceSettings))]
    [TabPage("lta001", "lta001")]
    internal class DifferenceSettings : DoubleSeriesSettings
    {
        /// <summary>
        /// The setters store any int without a range check; only DifferenceIndicator clamps digits
        /// when it rounds, and offsets are used as given.
        /// </summary>
        private int firstOffset = 0;
        private int secondOffset = 0;
        private int digits = 0;

        public override object Clone()
        {
            // Each series object is copied through its own Clone when present and null stays null;
            // the three integers and the signature are copied as values.
            DifferenceSettings newInstance = new DifferenceSettings();
            newInstance.DataProvider = DataProvider != null
                                           ? (SeriesObject)DataProvider.Clone()
                                           : null;
            newInstance.DataProviderSecond = DataProviderSecond != null
                                                 ? (SeriesObject)DataProviderSecond.Clone()
                                                 : null;
            newInstance.Signature = Signature;
            newInstance.firstOffset = firstOffset;
            newInstance.secondOffset = secondOffset;
            newInstance.digits = digits;
            newInstance.Signature = Signature;
            return newInstance;
        }

        public DifferenceSettings()
        {
        }

        /// <summary>
        /// Each value is a getter and setter method pair tagged with the same XmlValueCoverter key,
        /// the getter marked 1 and the setter 2; only the getter carries the display name and
        /// category.
        /// </summary>
        [LocalizedDisplayName(10, "diff.digits")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("diff.digits", typeof(int), 1)]
        public int Digits() { return digits; }

        [XmlValueCoverter("diff.digits", typeof(int), 2)]
        public void Digits(int value) { digits = value; }

        [LocalizedDisplayName(11, "diff.firstOffset")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("diff.firstOffset", typeof(int), 1)]
        public int FirstOffset() { return firstOffset; }

        [XmlValueCoverter("diff.firstOffset", typeof(int), 2)]
        public void FirstOffset(int value) { firstOffset = value; }

        [LocalizedDisplayName(12, "diff.secondOffset")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("diff.secondOffset", typeof(int), 1)]
        public int SecondOffset() { return secondOffset; }

        [XmlValueCoverter("diff.secondOffset", typeof(int), 2)]
        public void SecondOffset(int value) { secondOffset = value; }
    }
}
