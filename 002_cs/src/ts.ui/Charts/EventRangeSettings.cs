namespace App.Charting
{
    using controls.settings;
    using guicore.settings;
    using System;
    using System.Drawing;
    using utils.settings;
    [ClassConverterAttribute("es", typeof(EventRangeSettings)), SettingsAttribute("es", typeof(EventRangeSettings))]
    internal class EventRangeSettings : SettingsBase
    {
        private System.Drawing.Color fillColor = System.Drawing.Color.FromArgb(90, System.Drawing.Color.Red);
        private System.DateTime startTime = System.DateTime.MinValue;
        private double startPrice;
        private System.DateTime endTime = System.DateTime.MinValue;
        private double endPrice;
    }
}
