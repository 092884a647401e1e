/*
 * Holds the per-series settings for an indicator: a base class with a period count, an
 * applied-price code and two colors, and a subclass adding a graph thickness. Each Clone builds a
 * new instance, clones any data provider and copies the signature and every setting.
 */
using System;
using controls.settings;
using utils.settings;
using System.Drawing;

namespace Indicators
{
    [ClassConverterAttribute("dravevan006", typeof(SerieStyleSettings))]
    [SettingsAttribute("dravevan006", typeof(SerieStyleSettings))]    
    [TabPageAttribute("dravevan001", "dravevan001")]
    partial class SerieStyleSettings : interfaces.settings.SingleSerieSettings
    {
        int mPeriods = 5;
        int mAppliedPrice = 34;
        /// <summary>
        /// Both colors start as Color.Empty until assigned.
        /// </summary>
        Color mColor;
        Color mColorMinus;

        public SerieStyleSettings()
        {
        }

        public override object Clone()
        {
            SerieStyleSettings settings = new SerieStyleSettings();

            // The provider is cloned so the copy and the original never share one; a null provider
            // stays null.
            settings.DataProvider = DataProvider == null ? null : (interfaces.SeriesObject)DataProvider.Clone();
            settings.Signature = Signature;
            settings.mPeriods = mPeriods;
            settings.mAppliedPrice = mAppliedPrice;
            settings.mColor = mColor;
            settings.mColorMinus = mColorMinus;

            return settings;
        }
    }

    [ClassConverterAttribute("dravevan001", typeof(ExtendedSerieSettings))]
    [SettingsAttribute("dravevan001", typeof(ExtendedSerieSettings))]
    [TabPageAttribute("dravevan001", "dravevan001")]
    partial class ExtendedSerieSettings : SerieStyleSettings
    {
        Int32 mGraphThickness1 = 5;
        /// <summary>
        /// The base Clone would return a plain SerieStyleSettings and lose the thickness, so this
        /// type overrides it.
        /// </summary>
        public override object Clone()
        {
            ExtendedSerieSettings settings = new ExtendedSerieSettings();

            settings.DataProvider = DataProvider == null ? null : (interfaces.SeriesObject)DataProvider.Clone();
            settings.Signature = Signature;
            settings.Periods = Periods;
            settings.AppliedPrice = AppliedPrice;
            settings.Color = Color;
            settings.ColorMinus = ColorMinus;
            settings.GraphThickness1 = mGraphThickness1;

            return settings;
        }
    }
}
