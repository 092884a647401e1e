/*
 * Stores an integer shift together with the inherited data provider and signature for an indicator
 * that reads one series. `Clone` copies all three and clones the provider when one is set, so the
 * copy and the original do not share that reference. The shift is exposed as a `RetroInterval`
 * getter/setter pair. This pair uses the same display name and XML key `ind.period` that the
 * period settings use.
 */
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
            // A null provider stays null; otherwise the copy gets its own clone.
            settings.DataProvider = this.DataProvider == null ? null : (interfaces.SeriesObject)this.DataProvider.Clone();
            settings.Signature = this.Signature;
            return settings;
        }

        [controls.settings.LocalizedDisplayName(10, "ind.period")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [utils.settings.XmlValueCoverter("ind.period", typeof(int), 1)]
        public int RetroInterval() { return shift; }

        /// <summary>
        /// The setter overload is tagged 2 and the getter 1 under the same key.
        /// </summary>
        [utils.settings.XmlValueCoverter("ind.period", typeof(int), 2)]
        public void RetroInterval(int value) { shift = value; }
    }
}
