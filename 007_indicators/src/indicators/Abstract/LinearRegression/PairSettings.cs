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
        private int period1;
        private int period2;

        public override object Clone() {
            PairSettings settings = new PairSettings();
            settings.DataProvider = (base.DataProvider != null) ? ((SeriesObject)base.DataProvider.Clone()) : null;
            settings.Signature = base.Signature;
            settings.period2 = this.period2;
            settings.period1 = this.period1;
            return (System.ICloneable)settings;
        }

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int yv() { return period1; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void yw(int value) { period1 = value; }

        public void yu(int value) { period2 = value; }
    }
}
