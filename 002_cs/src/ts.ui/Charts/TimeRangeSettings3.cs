namespace App.Charting
{
    using controls.settings;
    using guicore.settings;
    using System;
    using System.Drawing;
    using utils.settings;
    [ClassConverterAttribute("trs", typeof(TimeRangeSettings3)), controls.settings.SettingsAttribute("trs", typeof(TimeRangeSettings3))]
    internal class TimeRangeSettings3 : SettingsBase
    {
        private System.Drawing.Color fillColor = System.Drawing.Color.FromArgb(90, System.Drawing.Color.Red);
        private System.DateTime firstTime = System.DateTime.MinValue;
        private double firstPrice;
        private System.DateTime secondTime = System.DateTime.MinValue;
        private double secondPrice;
        private System.DateTime thirdTime = System.DateTime.MinValue;
        private double thirdPrice;
    }
}
