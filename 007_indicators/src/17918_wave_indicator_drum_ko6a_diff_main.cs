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
    }
}
