using interfaces;
using interfaces.settings;
using utils.settings;

namespace Indicators
{
    [controls.settings.SettingsAttribute("dravevan028", typeof(BasicColorSettings))]
    [ClassConverter("dravevan028", typeof(BasicColorSettings))]
    [controls.settings.TabPageAttribute("dravevan001", "dravevan001")]
    internal class BasicColorSettings : SingleSettings
    {
        private int firstPeriod;
        private int secondPeriod;
        public BasicColorSettings()
            : base()
        {
        }

        public override object Clone()
        {
            BasicColorSettings next = new BasicColorSettings();
            next.DataProvider = (this.DataProvider != null) ? (SeriesObject)this.DataProvider.Clone() : null;
            next.Signature = this.Signature;
            next.firstPeriod = this.firstPeriod;
            next.secondPeriod = this.secondPeriod; 
            return next;
        }
    }
}
