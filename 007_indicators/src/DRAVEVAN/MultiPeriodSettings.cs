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

        [LocalizedDisplayName(10, "ind.firstPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.firstPeriod", typeof(int), 1)]
        public int abf() { return _prd1; }

        [XmlValueCoverter("ind.firstPeriod", typeof(int), 2)]
        public void abf(int value) { _prd1 = value; }

        [LocalizedDisplayName(11, "ind.firstMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.firstMethod", typeof(int), 1)]
        public int abg() { return _clr1; }

        [XmlValueCoverter("ind.firstMethod", typeof(int), 2)]
        public void abg(int value) { _clr1 = value; }

        [LocalizedDisplayName(12, "ind.secondPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.secondPeriod", typeof(int), 1)]
        public int abh() { return _prd2; }

        [XmlValueCoverter("ind.secondPeriod", typeof(int), 2)]
        public void abh(int value) { _prd2 = value; }

        [LocalizedDisplayName(13, "ind.secondMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.secondMethod", typeof(int), 1)]
        public int abi() { return _clr2; }

        [XmlValueCoverter("ind.secondMethod", typeof(int), 2)]
        public void abi(int value) { _clr2 = value; }

        [LocalizedDisplayName(14, "ind.signalPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.signalPeriod", typeof(int), 1)]
        public int abj() { return _prd3; }

        [XmlValueCoverter("ind.signalPeriod", typeof(int), 2)]
        public void abk(int value) { _prd3 = value; }

        [LocalizedDisplayName(15, "ind.signalMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.signalMethod", typeof(int), 1)]
        public int abk() { return _clr3; }

        [XmlValueCoverter("ind.signalMethod", typeof(int), 2)]
        public void abl(int value) { _clr3 = value; }

        [LocalizedDisplayName(16, "ind.upperLevel")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.upperLevel", typeof(int), 1)]
        public int abm() { return _prd4; }

        [XmlValueCoverter("ind.upperLevel", typeof(int), 2)]
        public void abm(int value) { _prd4 = value; }

        [LocalizedDisplayName(17, "ind.lowerLevel")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lowerLevel", typeof(int), 1)]
        public int abn() { return _clr4; }

        [XmlValueCoverter("ind.lowerLevel", typeof(int), 2)]
        public void abn(int value) { _clr4 = value; }
    }
}
