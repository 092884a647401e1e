/*
 * Computes a derived series from a single source series and supplies settings objects for it. Bars
 * whose index is at least `period` get a value from `agh` on the checked data provider, and
 * earlier bars get NaN. `OnLoadingAccomplished` rebuilds the whole series together with the bar
 * open and close times, while `OnNewSeriesData` fills only the newest bar. The handlers and the
 * `Settings` setter lock the same instance, so a settings change does not interleave with a
 * calculation. `PeriodSeriesSettings` holds a period plus the inherited provider and signature.
 */
using interfaces.settings;
using core.components;
using utils;
using interfaces;
using System;
using System.Collections.Generic;

namespace Indicators {
    internal partial class SeriesIndicator3 :AbstractIndicator {

        /// <summary>
        /// Count of leading bars left as NaN. With the default 14, bars 0 to 13 are NaN and bar 14
        /// is the first computed one.
        /// </summary>
        private int period = 14;
        #region "Indicator
        public override string ToString() {
            // Joins a `TextStore` text, the current period and the signature, so two instances
            // with different periods print differently.
            return string.Concat(TextStore.җ(), this.period, this.GetSignature());
        }

        public override System.ICloneable Settings {
            get {
                // A new settings object is built on every read, holding a clone of the first
                // source series rather than the live object.
                PeriodSettings7 settings = new PeriodSettings7();
                settings.setDataProviderName((SeriesObject)this.SourceSeries[0].Clone());
                settings.setSignature(this.Signature);
                settings.Period(this.period);
                return settings;
            }
            set {
                PeriodSettings7 settings = value as PeriodSettings7;
                // Values of any other type are ignored without error; `CheckSettings` applies the
                // same type test.
                if (settings != null) {
                    // The provider, signature and period change together under the lock that the
                    // event handlers also take.
                    lock (this) {
                        this.SetDataProvider(0, settings.getDataProviderName());
                        this.Signature = settings.getSignature();
                        this.period = settings.Period(); }
                    // The recalculation runs after the lock is released.
                    this.Recalculate();
                }
            }
        }
        public override string Description {
            get {
                return TextStore.Җ();
            }
        }

        public override string Name {
            get {
                return TextStore.ғ();
            }
        }
        public override bool CheckSettings(System.ICloneable settings) {
            return settings is PeriodSettings7;
        }

        public override bool PlaceInNewWindow {
            get {
                return true;
            }
        }
        #endregion

        #region "Constructor
        internal SeriesIndicator3(interfaces.IDataCacheAccessControl parent)
            : base(1, parent) {
        }
        #endregion "Constructor

        #region "Event Handlers
        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint) {
            lock (this) {
                IDataCacheAccessProvider dataProvider = (IDataCacheAccessProvider)this.CheckDataProvider(sender, TextStore.ReadText2814x30());
                // The index comes from this indicator's own series length. A length of 15 gives
                // bar 14, which reaches the threshold at period 14.
                int newBar = this.SeriesLength - 1;
                // Uses the same threshold as the full load, so incremental and bulk results agree.
                if (newBar >= this.period) {
                    this.SetData(newBar, this.agh((IDataCacheAccessProvider)dataProvider, newBar));
                } else {
                    this.SetData(newBar, double.NaN);
                }
            }
            // The base handler runs outside the lock.
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender) {
            lock (this) {
                IDataCacheAccessProvider dataProvider = (IDataCacheAccessProvider)this.CheckDataProvider(sender, TextStore.ReadText2612x42());
                // The bar count is read from `sender`, while values and times are read through the
                // checked provider.
                int len = sender.SeriesLength;
                List<long> timeOpen = new List<long>(len);
                List<long> timeClose = new List<long>(len);
                List<double> priceValues = new List<double>(len);
                // Each bar gets its times and either a value or NaN. With 10 bars and period 14,
                // every value is NaN.
                for (int bar = 0; bar < len; bar++) {
                    timeOpen.Add(dataProvider.GetBarOpenTime(bar));
                    timeClose.Add(dataProvider.GetBarCloseTime(bar));
                    if (bar >= this.period) {
                        priceValues.Add(this.agh((IDataCacheAccessProvider)dataProvider, bar));
                    } else {
                        priceValues.Add(double.NaN);
                    }
                }

                // The three lists are index-aligned and replace the series in one call.
                this.SetSeries(priceValues, timeOpen, timeClose);
            }
            base.OnLoadingAccomplished(sender);
        }
        #endregion "Event Handlers
    }

    /// <summary>В этом классе хранятся настройки параметров индикатора</summary>
    [controls.settings.Settings("dravevan034", typeof(PeriodSeriesSettings)), controls.settings.TabPage("dravevan001", "dravevan001"), utils.settings.ClassConverter("dravevan034", typeof(PeriodSeriesSettings))]
    internal class PeriodSeriesSettings : interfaces.settings.SingleSerieSettings {

        private int period;
        #region "Constructor"
        public PeriodSeriesSettings() {
        }
        #endregion "Constructor"

        public override object Clone() {
            PeriodSeriesSettings settings = new PeriodSeriesSettings();
            settings.period = this.period;
            // A null provider stays null; otherwise the copy gets its own clone.
            settings.DataProvider = this.DataProvider == null ? null : (interfaces.SeriesObject)this.DataProvider.Clone();
            settings.Signature = this.Signature;
            return settings;
        }

        /// <summary>
        /// The getter and setter overloads share the key `ind.period`, tagged 1 and 2 respectively.
        /// </summary>
        [controls.settings.LocalizedDisplayName(10, "ind.period")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [utils.settings.XmlValueCoverter("ind.period", typeof(int), 1)]
        public int Period() { return period; }

        [utils.settings.XmlValueCoverter("ind.period", typeof(int), 2)]
        public void Period(int value) { period = value; }
    }
}
