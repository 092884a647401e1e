using interfaces.settings;
using core.components;
using utils;
using interfaces;

namespace Indicators {
    /// <summary>В этом классе хранятся настройки параметров индикатора</summary>
    [controls.settings.Settings("dravevan035", typeof(ShiftSeriesSettings)), controls.settings.TabPage("dravevan001", "dravevan001"), utils.settings.ClassConverter("dravevan035", typeof(ShiftSeriesSettings))]
    internal class ShiftSeriesSettings : interfaces.settings.SingleSerieSettings {

        private int shift;
        #region "Constructor"
        public ShiftSeriesSettings() {
        }
        #endregion "Constructor"

        public override object Clone() {
            ShiftSeriesSettings settings = new ShiftSeriesSettings();
            settings.shift = this.shift;
            ((interfaces.settings.SingleSettings)settings).DataProvider = ((interfaces.settings.SingleSettings)this).DataProvider == null ? null : (interfaces.SeriesObject)((interfaces.settings.SingleSettings)this).DataProvider.Clone();
            ((interfaces.settings.SingleSettings)settings).Signature = ((interfaces.settings.SingleSettings)this).Signature;
            return settings;
        }
    }
}
