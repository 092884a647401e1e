/*
 * Stores three integer periods, each defaulting to 0, for an indicator settings page. They are
 * exposed as properties whose accessors carry the XmlValueCoverter keys ind.period, ind.period2
 * and ind.period3, with 1 on each getter and 2 on each setter.
 */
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

        /// <summary>
        /// Copies the three periods and the signature, and clones the data provider only when one
        /// is set.
        /// </summary>
        public override object Clone() {
            PeriodSettings2 k = new PeriodSettings2();
            k.firstPeriod = firstPeriod;
            k.secondPeriod = secondPeriod;
            k.thirdPeriod = thirdPeriod;

            k.DataProvider = (DataProvider == null) ? null : (SeriesObject)DataProvider.Clone();
            k.Signature = Signature;

            return k;
        }

        /// <summary>
        /// K1Periods maps to firstPeriod, and K2Periods below maps to secondPeriod.
        /// </summary>
        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        public int K1Periods
        {
            [XmlValueCoverter("ind.period", typeof(int), 1)]
            get { return firstPeriod; }
            [XmlValueCoverter("ind.period", typeof(int), 2)]
            set { firstPeriod = value; }
        }

        [LocalizedDisplayName(11, "ind.period2")]
        [LocalizedCategory(2, "lta001")]
        public int K2Periods
        {
            [XmlValueCoverter("ind.period2", typeof(int), 1)]
            get { return secondPeriod; }
            [XmlValueCoverter("ind.period2", typeof(int), 2)]
            set { secondPeriod = value; }
        }

        /// <summary>
        /// SecondarySmoothPeriod is backed by thirdPeriod. No range is enforced, so zero or
        /// negative values are stored as given.
        /// </summary>
        [LocalizedDisplayName(12, "ind.period3")]
        [LocalizedCategory(2, "lta001")]
        public int SecondarySmoothPeriod
        {
            [XmlValueCoverter("ind.period3", typeof(int), 1)]
            get { return thirdPeriod; }
            [XmlValueCoverter("ind.period3", typeof(int), 2)]
            set { thirdPeriod = value; }
        }
    }
}
