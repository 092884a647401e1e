/*
 * Holds the settings of a single-series indicator: fast, slow and signal periods (defaults 12, 26
 * and 9), a moving-average type for each, and a value mode. Every setting is exposed as a
 * getter/setter pair whose attributes share one key, and Clone produces a copy with its own cloned
 * DataProvider.
 */
namespace Indicators
{
    using controls.settings;
    using interfaces;
    using interfaces.settings;
    using utils.settings;

    [ClassConverter("lta044", typeof(MacdSettings)), Settings("lta044", typeof(MacdSettings)), TabPage("lta001", "lta001")]
    internal class MacdSettings : SingleSerieSettings
    {
        /// <summary>
        /// Backing field of GetValueMode/SetValueMode, whatever its name suggests; defaults to 0.
        /// </summary>
        private int seriesIndex;
        private int fastPeriod = 0xc;
        /// <summary>
        /// Backing field of the fast moving-average type; defaults to 0, the first converter value.
        /// </summary>
        private int offset;
        private int slowPeriod = 0x1a;
        /// <summary>
        /// Backing field of the slow moving-average type.
        /// </summary>
        private int precision;
        private int signalPeriod = 9;
        /// <summary>
        /// Backing field of the signal moving-average type.
        /// </summary>
        private int lag;

        /// <summary>
        /// Copies all seven fields plus Signature; DataProvider is cloned rather than shared and
        /// stays null when unset. A new field has to be added here too, or copies will carry its
        /// default.
        /// </summary>
        public override object Clone()
        {
            return new MacdSettings { 
                DataProvider = (base.DataProvider != null) ? ((SeriesObject) base.DataProvider.Clone()) : null, Signature = this.Signature, seriesIndex = this.seriesIndex, fastPeriod = this.fastPeriod, offset = this.offset, slowPeriod = this.slowPeriod, precision = this.precision, signalPeriod = this.signalPeriod, 
                lag = this.lag
             };
        }

        /// <summary>
        /// Supplies the two choices for the three MaType settings; Keys and Values are parallel, so
        /// the first key stores 0 and the second stores 1.
        /// </summary>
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

        /// <summary>
        /// Each setting pairs a getter and a setter under one XmlValueCoverter key, marked 1 on the
        /// getter and 2 on the setter; a new setting needs both halves with the same key.
        /// </summary>
        [LocalizedDisplayName(10, "ind.fastPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.fastPeriod", typeof(int), 1)]
        public int GetFastPeriod() { return fastPeriod; }

        [XmlValueCoverter("ind.fastPeriod", typeof(int), 2)]
        public void SetFastPeriod(int value) { fastPeriod = value; }

        [LocalizedDisplayName(11, "ind.fastMethod")]
        [LocalizedCategory(2, "lta001")]
        [TypeConverterWrapper(typeof(MovingAverageTypeConverter))]
        [XmlValueCoverter("ind.fastMethod", typeof(int), 1)]
        public int GetFastMaType() { return offset; }

        /// <summary>
        /// The setters take any int; nothing here limits the stored value to the converter's 0 or
        /// 1.
        /// </summary>
        [XmlValueCoverter("ind.fastMethod", typeof(int), 2)]
        public void SetFastMaType(int value) { offset = value; }

        [LocalizedDisplayName(12, "ind.slowPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.slowPeriod", typeof(int), 1)]
        public int GetSlowPeriod() { return slowPeriod; }

        [XmlValueCoverter("ind.slowPeriod", typeof(int), 2)]
        public void SetSlowPeriod(int value) { slowPeriod = value; }

        [LocalizedDisplayName(13, "ind.slowMethod")]
        [LocalizedCategory(2, "lta001")]
        [TypeConverterWrapper(typeof(MovingAverageTypeConverter))]
        [XmlValueCoverter("ind.slowMethod", typeof(int), 1)]
        public int GetSlowMaType() { return precision; }

        [XmlValueCoverter("ind.slowMethod", typeof(int), 2)]
        public void SetSlowMaType(int value) { precision = value; }

        [LocalizedDisplayName(14, "ind.signalPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.signalPeriod", typeof(int), 1)]
        public int GetSignalPeriod() { return signalPeriod; }

        [XmlValueCoverter("ind.signalPeriod", typeof(int), 2)]
        public void SetSignalPeriod(int value) { signalPeriod = value; }

        [LocalizedDisplayName(15, "ind.signalMethod")]
        [LocalizedCategory(2, "lta001")]
        [TypeConverterWrapper(typeof(MovingAverageTypeConverter))]
        [XmlValueCoverter("ind.signalMethod", typeof(int), 1)]
        public int GetSignalMaType() { return lag; }

        [XmlValueCoverter("ind.signalMethod", typeof(int), 2)]
        public void SetSignalMaType(int value) { lag = value; }

        [LocalizedDisplayName(16, "ind.valueMode")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.valueMode", typeof(int), 1)]
        public int GetValueMode() { return seriesIndex; }

        [XmlValueCoverter("ind.valueMode", typeof(int), 2)]
        public void SetValueMode(int value) { seriesIndex = value; }
    }
}
