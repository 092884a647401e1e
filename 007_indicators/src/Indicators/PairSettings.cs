/*
 * Settings object holding a period and an atrSource value on top of the data provider and
 * signature of SingleSerieSettings.
 */
using System;
using interfaces;
using interfaces.settings;
using controls.settings;
using utils.settings;

namespace Indicators
{
    [ClassConverter("lta009",typeof(PairSettings))]
    [Settings("lta009",typeof(PairSettings))]
    [TabPage("lta001","lta001")]
    class PairSettings : SingleSerieSettings {
        private int period;
        private int atrSource;

        /// <summary>
        /// Clone copies all four values; a null DataProvider stays null instead of being cloned.
        /// </summary>
        public override object Clone() {
            PairSettings settings = new PairSettings();
            settings.DataProvider = (base.DataProvider != null) ? ((SeriesObject)base.DataProvider.Clone()) : null;
            settings.Signature = base.Signature;
            settings.atrSource = this.atrSource;
            settings.period = this.period;
            return settings;
        }

        /// <summary>
        /// The getter and setter share the "ind.period" converter key and differ only in the
        /// trailing 1 or 2.
        /// </summary>
        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int Period() { return period; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void Period(int value) { period = value; }

        /// <summary>
        /// atrSource is written here and copied by Clone.
        /// </summary>
        public void AtrSource(int value) { atrSource = value; }
    }
}
