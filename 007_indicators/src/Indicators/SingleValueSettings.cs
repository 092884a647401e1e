/*
 * Holds one integer exposed as the Period property on top of the single-series settings base,
 * stored in value_, which starts at 0. Clone copies it along with the data provider and the
 * signature.
 */
using controls.settings;
using utils.settings;
using interfaces;
using interfaces.settings;

namespace Indicators {
    [Settings("lta024", typeof(SingleValueSettings))]
    [TabPage("lta001", "lta001")]
    [ClassConverter("lta024", typeof(SingleValueSettings))]
    class SingleValueSettings : SingleSerieSettings
    {
        private int value_;

        public SingleValueSettings() : base()
        {
            
        }
        public override object Clone()
        {

            SingleValueSettings clone = new SingleValueSettings();
            clone.DataProvider = this.DataProvider != null ? (SeriesObject)this.DataProvider.Clone() : null;
            clone.Signature = this.Signature;
            clone.value_ = this.value_;
            return clone;
        }

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        public int Period
        {
            // Here the converter attributes sit on the property accessors, with 1 on get and 2 on
            // set, under the same "ind.period" key that other settings classes put on method
            // pairs.
            [XmlValueCoverter("ind.period", typeof(int), 1)]
            get { return value_; }
            [XmlValueCoverter("ind.period", typeof(int), 2)]
            set { value_ = value; }
        }
    }
}
