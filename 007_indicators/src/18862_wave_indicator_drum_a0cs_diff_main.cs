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
    }
}
