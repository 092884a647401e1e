using interfaces;
using interfaces.settings;
using System.Windows.Forms;

using controls.settings;
using masters;

namespace Indicators
{
    [utils.settings.ClassConverter("lta055", typeof(PeriodSettings6))]
    [SettingsAttribute("lta055", typeof(PeriodSettings6))]
    [TabPageAttribute("lta001", "lta001")]
    class PeriodSettings6 : SingleSerieSettings
    {
        private int period = 21;
        private int offset;

        public PeriodSettings6()
        {
        }

        public override object Clone()
        {
            PeriodSettings6 r = new PeriodSettings6();
            r.DataProvider = this.DataProvider != null ? (SeriesObject)this.DataProvider.Clone() : null;
            r.Signature = this.Signature;
            r.period = this.period;
            r.offset = this.offset;
            return r;
        }
    }
}
