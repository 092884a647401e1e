namespace App.Charting
{
    using controls.settings;
    using guicore.settings;
    using System;
    using utils.settings;
    [ClassConverterAttribute("apfs", typeof(ScheduleSettings)), SettingsAttribute("apfs", typeof(ScheduleSettings))]
    internal class ScheduleSettings : SettingsBase
    {
        private System.DateTime firstTime = System.DateTime.MinValue;
        private double firstPrice;
        private System.DateTime secondTime = System.DateTime.MinValue;
        private double secondPrice;
        private System.DateTime thirdTime = System.DateTime.MinValue;
        private double thirdPrice;
    }
}
