/*
 * Holds a start point and an end point, each a time and a price, as settings. Both times start at
 * DateTime.MinValue and both prices at zero.
 */
namespace App.Charting
{
    using controls.settings;
    using System;
    using utils.settings;
    [ClassConverterAttribute("ftg", typeof(DateRangeSettings)), SettingsAttribute("ftg", typeof(DateRangeSettings))]
    internal class DateRangeSettings : SettingsBase
    {
        private System.DateTime startTime = System.DateTime.MinValue;
        private double startPrice;
        private System.DateTime endTime = System.DateTime.MinValue;
        private double endPrice;
    }
}
