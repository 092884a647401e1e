/*
 * Settings with two integers, a period starting at 0 and a second value starting at 1, based on
 * SingleSettings rather than SingleSerieSettings. They are exposed through overloaded getter and
 * setter pairs named aar and aas, tagged with the keys "ind.period" and "ind.maMethod". Clone
 * copies both values together with the cloned DataProvider and the Signature.
 */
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

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int aar() { return _period; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void aar(int value) { _period = value; }

        /// <summary>
        /// The "ind.maMethod" key is read from and written to compressRatio.
        /// </summary>
        [LocalizedDisplayName(11, "ind.maMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.maMethod", typeof(int), 1)]
        public int aas() { return compressRatio; }

        [XmlValueCoverter("ind.maMethod", typeof(int), 2)]
        public void aas(int value) { compressRatio = value; }
    }
}
