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

        [controls.settings.LocalizedDisplayName(10, "ind.period")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int adx() { return fastPeriod; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void adx(int value) { fastPeriod = value; }

        [controls.settings.LocalizedDisplayName(11, "ind.smoothPeriod")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.smoothPeriod", typeof(int), 1)]
        public int ady() { return slowPeriod; }

        [XmlValueCoverter("ind.smoothPeriod", typeof(int), 2)]
        public void ady(int value) { slowPeriod = value; }

        [controls.settings.LocalizedDisplayName(12, "ind.maMethod")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.maMethod", typeof(int), 1)]
        public int adz() { return signalPeriod; }

        [XmlValueCoverter("ind.maMethod", typeof(int), 2)]
        public void adz(int value) { signalPeriod = value; }

        [controls.settings.LocalizedDisplayName(13, "ind.upperLevel")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.upperLevel", typeof(int), 1)]
        public int aea() { return smoothingPeriod; }

        [XmlValueCoverter("ind.upperLevel", typeof(int), 2)]
        public void aea(int value) { smoothingPeriod = value; }

        [controls.settings.LocalizedDisplayName(14, "ind.lowerLevel")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lowerLevel", typeof(int), 1)]
        public int aeb() { return offsetPeriod; }

        [XmlValueCoverter("ind.lowerLevel", typeof(int), 2)]
        public void aeb(int value) { offsetPeriod = value; }
    }
}
