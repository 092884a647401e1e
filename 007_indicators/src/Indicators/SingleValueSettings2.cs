/*
 * Settings type that DifferenceIndicator3 accepts, adding a single integer period to the data
 * provider and signature of SingleSerieSettings.
 */
using System;
using interfaces;
using interfaces.settings;
using controls.settings;
using utils.settings;

namespace Indicators
{
    [ClassConverter("lta041",typeof(SingleValueSettings2))]
    [Settings("lta041",typeof(SingleValueSettings2))]
    [TabPage("lta001","lta001")]
    class SingleValueSettings2 : SingleSerieSettings {
        private int period;
        public SingleValueSettings2() : base() {
        }

        /// <summary>
        /// Copies period, signature and a cloned DataProvider; a null provider stays null.
        /// </summary>
        public override object Clone() {
            SingleValueSettings2 settings = new SingleValueSettings2();
            settings.period = this.period;
            settings.DataProvider = (base.DataProvider != null) ? ((SeriesObject)base.DataProvider.Clone()) : null;
            settings.Signature = base.Signature;
            return settings;
        }

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        public int param1
        {
            [XmlValueCoverter("ind.period", typeof(int), 1)]
            get { return period; }
            [XmlValueCoverter("ind.period", typeof(int), 2)]
            set { period = value; }
        }
    }
}
