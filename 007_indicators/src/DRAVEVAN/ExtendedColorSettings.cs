using interfaces;
using interfaces.settings;
using utils.settings;

namespace Indicators
{
    [controls.settings.SettingsAttribute("dravevan026", typeof(ExtendedColorSettings))]
    [controls.settings.TabPageAttribute("dravevan001", "dravevan001")]
    [ClassConverter("dravevan026", typeof(ExtendedColorSettings))]
    internal class ExtendedColorSettings : SingleSettings
    {
        private int fastPeriod;
        private int slowPeriod;
        private int signalPeriod;
        private int smoothingPeriod;
        private int offsetPeriod;
        public ExtendedColorSettings()
            : base()
        {
        }

        public override object Clone()
        {
            ExtendedColorSettings next = new ExtendedColorSettings();
            next.DataProvider = (this.DataProvider != null) ? (SeriesObject)this.DataProvider.Clone() : null;
            next.Signature = this.Signature;
            next.fastPeriod = this.fastPeriod;
            next.slowPeriod = this.slowPeriod;
            next.signalPeriod = this.signalPeriod;
            next.smoothingPeriod = this.smoothingPeriod;
            next.offsetPeriod = this.offsetPeriod;
            return next;
        }
    }
}
