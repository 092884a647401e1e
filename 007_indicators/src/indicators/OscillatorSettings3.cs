using interfaces;
using interfaces.settings;
using utils.settings;
using controls.settings;
using controls;

namespace Indicators {
    [Settings("dravevan013", typeof(OscillatorSettings3))]
    [TabPage("dravevan001", "dravevan001")]
    [ClassConverter("dravevan013", typeof(OscillatorSettings3))]
    internal class OscillatorSettings3 : SingleSerieSettings {
        private int length = 15;
        private int period = 0;
        private double firstFactor;
        private double secondFactor;

        public override object Clone() {
            OscillatorSettings3 k = new OscillatorSettings3();

            k.DataProvider = (DataProvider == null) ? null : (SeriesObject)DataProvider.Clone();
            k.Signature = Signature;
            k.secondFactor = secondFactor;
            k.firstFactor = firstFactor;
            k.period = period;
            k.length = length;

            return k;
        }
    }
}
