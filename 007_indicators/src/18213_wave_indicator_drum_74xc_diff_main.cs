using controls.settings;
using utils.settings;
using interfaces;
using interfaces.settings;
using core.components;
using core.utils;

namespace Indicators
{
    [Settings("lta004", typeof(NineValueSettings))]
    [ClassConverter("lta004", typeof(NineValueSettings))]
    [TabPage("lta001", "lta001")]
    class NineValueSettings : SingleSerieSettings
    {
        private int plot_fill_drum_;
        private int show_5;
        private int show_3;
        private int sma_period_;
        private int fourth_value_;
        private int fifth_value_;
        private int sixth_value_;
        private int seventh_value_;
        private int ninth_value_;

        public NineValueSettings() : base()
        {
            
        }
        public override object Clone()
        {

            NineValueSettings clone = new NineValueSettings();
            clone.plot_fill_drum_ = this.plot_fill_drum_;
            clone.show_3 = this.show_3;
            clone.show_5 = this.show_5;
            clone.sma_period_ = this.sma_period_;
            clone.seventh_value_ = this.seventh_value_;
            clone.ninth_value_ = this.ninth_value_;
            clone.fifth_value_ = this.fifth_value_;
            clone.fourth_value_ = this.fourth_value_;
            clone.sixth_value_ = this.sixth_value_;
            clone.DataProvider = this.DataProvider != null ? (SeriesObject)this.DataProvider.Clone() : null;
            clone.Signature = this.Signature;
            return clone;
        }
    }
}
