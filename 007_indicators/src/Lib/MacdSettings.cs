namespace Indicators
{
    using controls.settings;
    using interfaces;
    using interfaces.settings;
    using utils.settings;

    [ClassConverter("lta044", typeof(MacdSettings)), Settings("lta044", typeof(MacdSettings)), TabPage("lta001", "lta001")]
    internal class MacdSettings : SingleSerieSettings
    {
        private int seriesIndex;
        private int fastPeriod = 0xc;
        private int offset;
        private int slowPeriod = 0x1a;
        private int precision;
        private int signalPeriod = 9;
        private int lag;

        public override object Clone()
        {
            return new MacdSettings { 
                DataProvider = (base.DataProvider != null) ? ((SeriesObject) base.DataProvider.Clone()) : null, Signature = this.Signature, seriesIndex = this.seriesIndex, fastPeriod = this.fastPeriod, offset = this.offset, slowPeriod = this.slowPeriod, precision = this.precision, signalPeriod = this.signalPeriod, 
                lag = this.lag
             };
        }

        private class MovingAverageTypeConverter : VariantTypeConverter
        {
            public override string[] Keys
            {
                get
                {
                    return new string[] { TextStore.κ(), TextStore.λ() };
                }
            }

            public override object[] Values
            {
                get
                {
                    return new object[] { 0, 1 };
                }
            }
        }
    }
}
