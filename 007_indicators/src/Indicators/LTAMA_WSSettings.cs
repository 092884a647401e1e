/*
 * Holds two integer settings beside the inherited data provider and signature, and builds on
 * SingleSerieSettings rather than SingleSettings. Period and Span are each a getter and setter
 * method pair sharing one converter key. Clone copies both ints, the signature and a cloned
 * provider.
 */
using System;
using controls.settings;
using utils.settings;

namespace Indicators
{
    [ClassConverterAttribute("dravevan033", typeof(SerieSettings))]
    [SettingsAttribute("dravevan033", typeof(SerieSettings))]
    [TabPageAttribute("dravevan001", "dravevan001")]
    class SerieSettings : interfaces.settings.SingleSerieSettings
    {
        Int32 interpolationDataFlag;
        Int32 m_DataType;

        /// <summary>
        /// Clone relies on this parameterless constructor to create its copy.
        /// </summary>
        public SerieSettings()
        {
        }

        public override object Clone()
        {
            SerieSettings settings = new SerieSettings();

            settings.interpolationDataFlag = interpolationDataFlag;
            settings.m_DataType = m_DataType;

            settings.DataProvider = DataProvider == null ? null : (interfaces.SeriesObject)DataProvider.Clone();
            settings.Signature = Signature;

            return settings;
        }

        /// <summary>
        /// Period reads and writes interpolationDataFlag under ind.period. Span reads and writes
        /// m_DataType under ind.cmoPeriod.
        /// </summary>
        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int Period() { return interpolationDataFlag; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void Period(int value) { interpolationDataFlag = value; }

        [LocalizedDisplayName(11, "ind.cmoPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.cmoPeriod", typeof(int), 1)]
        public int Span() { return m_DataType; }

        [XmlValueCoverter("ind.cmoPeriod", typeof(int), 2)]
        public void Span(int value) { m_DataType = value; }
    }

}
