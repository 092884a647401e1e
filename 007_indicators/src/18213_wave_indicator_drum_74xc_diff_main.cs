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

        [LocalizedDisplayName(10, "ind.jawMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.jawMethod", typeof(int), 1)]
        public int vy() { return plot_fill_drum_; }

        [XmlValueCoverter("ind.jawMethod", typeof(int), 2)]
        public void vz(int value) { plot_fill_drum_ = value; }

        [LocalizedDisplayName(11, "ind.jawPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.jawPeriod", typeof(int), 1)]
        public int vx() { return show_5; }

        [XmlValueCoverter("ind.jawPeriod", typeof(int), 2)]
        public void vy(int value) { show_5 = value; }

        [LocalizedDisplayName(12, "ind.jawShift")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.jawShift", typeof(int), 1)]
        public int vz() { return show_3; }

        [XmlValueCoverter("ind.jawShift", typeof(int), 2)]
        public void wa(int value) { show_3 = value; }

        [LocalizedDisplayName(13, "ind.teethMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.teethMethod", typeof(int), 1)]
        public int wc() { return sma_period_; }

        [XmlValueCoverter("ind.teethMethod", typeof(int), 2)]
        public void wd(int value) { sma_period_ = value; }

        [LocalizedDisplayName(14, "ind.teethPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.teethPeriod", typeof(int), 1)]
        public int wa() { return fourth_value_; }

        [XmlValueCoverter("ind.teethPeriod", typeof(int), 2)]
        public void wb(int value) { fourth_value_ = value; }

        [LocalizedDisplayName(15, "ind.teethShift")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.teethShift", typeof(int), 1)]
        public int wb() { return fifth_value_; }

        [XmlValueCoverter("ind.teethShift", typeof(int), 2)]
        public void wc(int value) { fifth_value_ = value; }

        [LocalizedDisplayName(16, "ind.lipsMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lipsMethod", typeof(int), 1)]
        public int we() { return sixth_value_; }

        [XmlValueCoverter("ind.lipsMethod", typeof(int), 2)]
        public void wf(int value) { sixth_value_ = value; }

        [LocalizedDisplayName(17, "ind.lipsPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lipsPeriod", typeof(int), 1)]
        public int wd() { return seventh_value_; }

        [XmlValueCoverter("ind.lipsPeriod", typeof(int), 2)]
        public void we(int value) { seventh_value_ = value; }

        [LocalizedDisplayName(18, "ind.lipsShift")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lipsShift", typeof(int), 1)]
        public int wf() { return ninth_value_; }

        [XmlValueCoverter("ind.lipsShift", typeof(int), 2)]
        public void wg(int value) { ninth_value_ = value; }
    }
}
