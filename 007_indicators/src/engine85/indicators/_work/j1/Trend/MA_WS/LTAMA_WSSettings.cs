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
    }

}
