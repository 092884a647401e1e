namespace App.Charting
{
    using controls.settings;
    using guicore.settings;
    using System;
    using System.Drawing;
    using utils.settings;
    [ClassConverterAttribute("txxs", typeof(FontSettings)), SettingsAttribute("txxs", typeof(FontSettings))]
    internal class FontSettings : SettingsBase
    {
        private System.DateTime anchorTime = System.DateTime.MinValue;
        private double anchorPrice;
        private System.Drawing.Font font = new System.Drawing.Font(StringDecryptor.DecryptString330(), 8f);
        private string text = string.Empty;
        private int borderWidth = 1;
        private int textAlignment;
    }
}
