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
        private int fromLeftDigit_ = 0;
        private int fromRightDigit_ = 0;
        private int toRightDigit_ = 0;

        public override object Clone()
        {
            DifferenceSettings newInstance = new DifferenceSettings();
            newInstance.DataProvider = DataProvider != null
                                           ? (SeriesObject)DataProvider.Clone()
                                           : null;
            newInstance.DataProviderSecond = DataProviderSecond != null
                                                 ? (SeriesObject)DataProviderSecond.Clone()
                                                 : null;
            newInstance.Signature = Signature;
            newInstance.fromLeftDigit_ = fromLeftDigit_;
            newInstance.fromRightDigit_ = fromRightDigit_;
            newInstance.toRightDigit_ = toRightDigit_;
            newInstance.Signature = Signature;
            return newInstance;
        }

        public DifferenceSettings()
        {
        }

        [LocalizedDisplayName(10, "diff.digits")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("diff.digits", typeof(int), 1)]
        public int ak() { return toRightDigit_; }

        [XmlValueCoverter("diff.digits", typeof(int), 2)]
        public void al(int value) { toRightDigit_ = value; }

        [LocalizedDisplayName(11, "diff.firstOffset")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("diff.firstOffset", typeof(int), 1)]
        public int am() { return fromLeftDigit_; }

        [XmlValueCoverter("diff.firstOffset", typeof(int), 2)]
        public void ak(int value) { fromLeftDigit_ = value; }

        [LocalizedDisplayName(12, "diff.secondOffset")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("diff.secondOffset", typeof(int), 1)]
        public int an() { return fromRightDigit_; }

        [XmlValueCoverter("diff.secondOffset", typeof(int), 2)]
        public void am(int value) { fromRightDigit_ = value; }
    }
}
