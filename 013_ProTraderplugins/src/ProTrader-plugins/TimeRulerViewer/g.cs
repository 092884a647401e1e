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
    }
}
