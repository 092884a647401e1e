/*
 * Stores four oscillator parameters for an indicator settings page: a period (default 15), a
 * method code (default 0) and two double factors (default 0). Each value is exposed as an
 * overloaded pair of methods. The parameterless one returns the value and the one-argument one
 * sets it. XmlValueCoverter ties each pair to one key, with 1 on the getter and 2 on the setter.
 */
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
        private int period = 15;
        /// <summary>
        /// Method selector kept as a plain integer; no values are checked here.
        /// </summary>
        private int maMethod = 0;
        private double firstFactor;
        private double secondFactor;

        /// <summary>
        /// Builds a new instance with all four fields and the signature copied, and the data
        /// provider cloned when one is set.
        /// </summary>
        public override object Clone() {
            OscillatorSettings3 k = new OscillatorSettings3();

            k.DataProvider = (DataProvider == null) ? null : (SeriesObject)DataProvider.Clone();
            k.Signature = Signature;
            k.secondFactor = secondFactor;
            k.firstFactor = firstFactor;
            k.maMethod = maMethod;
            k.period = period;

            return k;
        }

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int Period() { return period; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void Period(int value) { period = value; }

        [LocalizedDisplayName(11, "ind.maMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.maMethod", typeof(int), 1)]
        public int MaMethod() { return maMethod; }

        [XmlValueCoverter("ind.maMethod", typeof(int), 2)]
        public void MaMethod(int value) { maMethod = value; }

        /// <summary>
        /// UpperFactor reads and writes firstFactor, and LowerFactor below uses secondFactor.
        /// </summary>
        [LocalizedDisplayName(12, "ind.upperFactor")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.upperFactor", typeof(double), 1)]
        public double UpperFactor() { return firstFactor; }

        [XmlValueCoverter("ind.upperFactor", typeof(double), 2)]
        public void UpperFactor(double value) { firstFactor = value; }

        [LocalizedDisplayName(13, "ind.lowerFactor")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lowerFactor", typeof(double), 1)]
        public double LowerFactor() { return secondFactor; }

        [XmlValueCoverter("ind.lowerFactor", typeof(double), 2)]
        public void LowerFactor(double value) { secondFactor = value; }
    }
}
