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

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int yp() { return length; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void yp(int value) { length = value; }

        [LocalizedDisplayName(11, "ind.maMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.maMethod", typeof(int), 1)]
        public int yo() { return period; }

        [XmlValueCoverter("ind.maMethod", typeof(int), 2)]
        public void yo(int value) { period = value; }

        [LocalizedDisplayName(12, "ind.upperFactor")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.upperFactor", typeof(double), 1)]
        public double yq() { return firstFactor; }

        [XmlValueCoverter("ind.upperFactor", typeof(double), 2)]
        public void yo(double value) { firstFactor = value; }

        [LocalizedDisplayName(13, "ind.lowerFactor")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lowerFactor", typeof(double), 1)]
        public double auf() { return secondFactor; }

        [XmlValueCoverter("ind.lowerFactor", typeof(double), 2)]
        public void yq(double value) { secondFactor = value; }
    }
}
