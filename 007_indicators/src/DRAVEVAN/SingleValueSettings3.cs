using core.components;
using interfaces;
using interfaces.settings;
using utils.settings;
using controls.settings;

namespace Indicators
{
    [ClassConverter("dravevan007", typeof(SingleValueSettings3))]
    [SettingsAttribute("dravevan007", typeof(SingleValueSettings3))]
    [TabPageAttribute("dravevan001", "dravevan001")]
    sealed class SingleValueSettings3:SingleSettings
    {
        int _period;
        int compressRatio = 1;

        public SingleValueSettings3()
        {
        }

        public override object Clone()
        {
            var result = new SingleValueSettings3();
            result.compressRatio = compressRatio;
            result._period = _period;

            result.DataProvider = (DataProvider == null) ? null : (SeriesObject)DataProvider.Clone();
            result.Signature = Signature;

            return result;
        }
    }
}
