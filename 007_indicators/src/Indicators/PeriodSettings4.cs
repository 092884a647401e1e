/*
 * Settings for one source series with two integers: a period defaulting to 50 and a second value
 * defaulting to 1. Both are exposed as properties whose accessors carry the XmlValueCoverter keys,
 * and Clone copies both along with the cloned DataProvider and the Signature.
 */
using core.components;
using interfaces;
using interfaces.settings;
using utils.settings;
using controls.settings;

namespace Indicators
{
    [ClassConverter("dravevan062", typeof(PeriodSettings4))]
    [SettingsAttribute("dravevan062", typeof(PeriodSettings4))]
    [TabPageAttribute("dravevan001", "dravevan001")]
    sealed class PeriodSettings4:SingleSerieSettings
    {
        int _period=50;
        int compressRatio=1;

        public PeriodSettings4()
        {
        }

        public override object Clone()
        {
            var result = new PeriodSettings4();
            result.compressRatio = compressRatio;
            result._period = _period;

            result.DataProvider = (DataProvider == null) ? null : (SeriesObject)DataProvider.Clone();
            result.Signature = Signature;

            return result;
        }

        /// <summary>
        /// Level4 reads and writes _period under the "ind.period" key, while Level1 below reads and
        /// writes compressRatio under "ind.maMethod", so the property names do not follow the field
        /// names.
        /// </summary>
        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        public int Level4
        {
            [XmlValueCoverter("ind.period", typeof(int), 1)]
            get { return _period; }
            [XmlValueCoverter("ind.period", typeof(int), 2)]
            set { _period = value; }
        }

        [LocalizedDisplayName(11, "ind.maMethod")]
        [LocalizedCategory(2, "lta001")]
        public int Level1
        {
            [XmlValueCoverter("ind.maMethod", typeof(int), 1)]
            get { return compressRatio; }
            [XmlValueCoverter("ind.maMethod", typeof(int), 2)]
            set { compressRatio = value; }
        }
    }
}
