using controls.settings;
using utils.settings;
using interfaces;
using interfaces.settings;
using core.components;
using core.utils;

namespace Indicators
{
    [Settings("lta023", typeof(ThreeValueSettings))]
    [TabPage("lta001", "lta001")]
    [ClassConverter("lta023", typeof(ThreeValueSettings))]
    class ThreeValueSettings : SingleSerieSettings
    {
        private int moving_average_period_from_;
        private int moving_average_period_to_;
        private int moving_average_period_step_;
        public ThreeValueSettings()
            : base()
        {

        }
        public override object Clone()
        {

            ThreeValueSettings clone = new ThreeValueSettings();

            clone.moving_average_period_from_ = this.moving_average_period_from_;
            clone.moving_average_period_to_ = this.moving_average_period_to_;
            clone.moving_average_period_step_ = this.moving_average_period_step_;
            clone.DataProvider = this.DataProvider != null ? (SeriesObject)this.DataProvider.Clone() : null;
            clone.Signature = this.Signature;
            return clone;
        }

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int vj() { return moving_average_period_from_; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void vk(int value) { moving_average_period_from_ = value; }

        [LocalizedDisplayName(11, "ind.upperLevel")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.upperLevel", typeof(int), 1)]
        public int vl() { return moving_average_period_to_; }

        [XmlValueCoverter("ind.upperLevel", typeof(int), 2)]
        public void vm(int value) { moving_average_period_to_ = value; }

        [LocalizedDisplayName(12, "ind.lowerLevel")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lowerLevel", typeof(int), 1)]
        public int vk() { return moving_average_period_step_; }

        [XmlValueCoverter("ind.lowerLevel", typeof(int), 2)]
        public void vn(int value) { moving_average_period_step_ = value; }
    }
}
