/*
 * Holds one integer length, default 5, as a settings object. Attributes tie its getV1/setV1 pair
 * to the key ind.period, with the getter carrying 1 and the setter 2.
 */
namespace Indicators {
    using controls;
    using controls.settings;
    using interfaces;
    using interfaces.settings;
    using utils.settings;

    [ClassConverter("dravevan015", typeof(LengthSettings))]
    [TabPage("dravevan001", "dravevan001")]
    [Settings("dravevan015", typeof(LengthSettings))]
    internal class LengthSettings : SingleSettings {
        public override object Clone() {
            LengthSettings k = new LengthSettings();

            // The copy gets a clone of the data provider when one is set, and null otherwise.
            k.DataProvider = (DataProvider == null) ? null : (SeriesObject)DataProvider.Clone();
            k.Signature = Signature;
            k.length = length;

            return k;
        }

        private int length = 5;

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int getV1() { return length; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void setV1(int value) { length = value; }
    }
}
