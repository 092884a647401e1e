using core.components;
using interfaces;
using interfaces.settings;
using controls.settings;
using utils.settings;

namespace Indicators
{
    [ClassConverter("dravevan047", typeof(MultiPeriodSettings))]
    [SettingsAttribute("dravevan047", typeof(MultiPeriodSettings))]
    [TabPageAttribute("dravevan001", "dravevan001")]
    sealed class MultiPeriodSettings:SingleSerieSettings
    {
        int _prd1, _prd2, _prd3, _prd4;
        int _clr1, _clr2, _clr3, _clr4;
        
        public MultiPeriodSettings()
        {
        }

        public override object Clone()
        {
            var result = new MultiPeriodSettings();
            result._prd1 = _prd1;
            result._prd2 = _prd2;
            result._prd3 = _prd3;
            result._prd4 = _prd4;

            result._clr1 = _clr1;
            result._clr2 = _clr2;
            result._clr3 = _clr3;
            result._clr4 = _clr4;

            result.DataProvider = (DataProvider == null) ? null : (SeriesObject)DataProvider.Clone();
            result.Signature = Signature;

            return result;
        }
    }
}
