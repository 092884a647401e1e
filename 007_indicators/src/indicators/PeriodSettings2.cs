using utils.settings;
using interfaces.settings;
using interfaces;
using controls.settings;
using controls;

namespace Indicators {
    [ClassConverter("dravevan036", typeof(PeriodSettings2))]
    [TabPage("dravevan001", "dravevan001")]
    [Settings("dravevan036", typeof(PeriodSettings2))]
    internal class PeriodSettings2 : SingleSerieSettings {
        private int firstPeriod;
        private int secondPeriod;
        private int thirdPeriod;

        public override object Clone() {
            PeriodSettings2 k = new PeriodSettings2();
            k.firstPeriod = firstPeriod;
            k.secondPeriod = secondPeriod;
            k.thirdPeriod = thirdPeriod;

            k.DataProvider = (DataProvider == null) ? null : (SeriesObject)DataProvider.Clone();
            k.Signature = Signature;

            return k;
        }
    }
}
