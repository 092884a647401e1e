using System;
using interfaces;
using interfaces.settings;
using controls.settings;
using utils.settings;
using utils.ts;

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

    }
}
