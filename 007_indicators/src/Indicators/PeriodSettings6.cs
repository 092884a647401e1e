/*
 * Holds settings for a single-series indicator: a period that defaults to 21 and an integer
 * offset. Both are exposed through getter/setter pairs, and Clone copies them with a cloned data
 * provider and the signature.
 */
using interfaces;
using interfaces.settings;
using System.Windows.Forms;

using controls.settings;

namespace Indicators
{
    [utils.settings.ClassConverter("lta055", typeof(PeriodSettings6))]
    [SettingsAttribute("lta055", typeof(PeriodSettings6))]
    [TabPageAttribute("lta001", "lta001")]
    class PeriodSettings6 : SingleSerieSettings
    {
        /// <summary>
        /// A fresh instance, including the one built in Clone, starts at 21 until SetPeriod or
        /// Clone overwrites it.
        /// </summary>
        private int period = 21;
        private int offset;

        public PeriodSettings6()
        {
        }

        public override object Clone()
        {
            PeriodSettings6 r = new PeriodSettings6();
            r.DataProvider = this.DataProvider != null ? (SeriesObject)this.DataProvider.Clone() : null;
            r.Signature = this.Signature;
            r.period = this.period;
            r.offset = this.offset;
            return r;
        }

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [utils.settings.XmlValueCoverter("ind.period", typeof(int), 1)]
        public int GetPeriod() { return period; }

        [utils.settings.XmlValueCoverter("ind.period", typeof(int), 2)]
        public void SetPeriod(int value) { period = value; }

        /// <summary>
        /// Despite the method names, this value is persisted under the key "ind.maMethod" and
        /// stored in offset.
        /// </summary>
        [LocalizedDisplayName(11, "ind.maMethod")]
        [LocalizedCategory(2, "lta001")]
        [utils.settings.XmlValueCoverter("ind.maMethod", typeof(int), 1)]
        public int GetSkipPercent() { return offset; }

        [utils.settings.XmlValueCoverter("ind.maMethod", typeof(int), 2)]
        public void SetSkipPercent(int value) { offset = value; }
    }
}
