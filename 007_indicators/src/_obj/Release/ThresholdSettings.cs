/*
 * A settings object for a single series with an integer level offset, registered through its
 * attributes under the shown keys.
 */
using utils.settings;
using controls.settings;
using core.components;
using interfaces.settings;
using interfaces;
namespace Indicators
{
    [ClassConverter("lta032", typeof(ThresholdSettings))]
    [TabPage("lta001", "lta001")]
    [Settings("lta032", typeof(ThresholdSettings))]
    class ThresholdSettings : SingleSerieSettings
    {
        public ThresholdSettings()
        {
        }

        private int levelOffset;
        public override object Clone()
        {
            ThresholdSettings new_settings = new ThresholdSettings();
            new_settings.levelOffset = (int)this.levelOffset;
            // The provider is cloned rather than shared, and a null provider stays null.
            new_settings.DataProvider = this.DataProvider != null ? ((SeriesObject)this.DataProvider.Clone()) : null;
            new_settings.Signature = this.Signature;
            return new_settings;
        }
    }
}
