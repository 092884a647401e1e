using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;

using Configuration;

using utils.settings;

namespace App.Actions
{
    /// <summary>
    /// Settings converter.
    /// </summary>
    internal class ConverterRegistry
    {
        /// <summary>
        /// Converter for serialized setting nodes
        /// </summary>
        internal static readonly TypeConverter SettingsConverter = new SettingsBinaryConverter();

        /// <summary>
        /// Converter for images
        /// </summary>
        internal static readonly TypeConverter ImageConverterInstance = new ImageConverter();

        /// <summary>
        /// Converter for icons
        /// </summary>
        internal static readonly TypeConverter IconConverterInstance = new IconConverter();

        /// <summary>
        /// Converter from icons to bitmaps
        /// </summary>
        internal static readonly TypeConverter IconBitmapConverter = new IconToBitmapConverter();

        #region private class IconToBitmapConverter
        private class IconToBitmapConverter : TypeConverter
        {
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                if (value is Icon)
                {
                    return ((Icon)value).ToBitmap();
                }
                return ((Icon)IconConverterInstance.ConvertFrom(value)).ToBitmap();
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (value is Icon)
                {
                    return ((Icon)value).ToBitmap();
                }
                return ((Icon)IconConverterInstance.ConvertFrom(value)).ToBitmap();
            }
        }
        #endregion

        #region private class SettingsBinaryConverter
        private class SettingsBinaryConverter : TypeConverter
        {
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                var memoryStream = new MemoryStream((byte[])value);
                var serializer = new Serializer();
                return serializer.Deserialize(memoryStream, typeof(SettingNode));
            }
        }
        #endregion
    }

    internal class ConverterStub
    {
        /// <summary>
        /// The hot keys of the panels
        /// </summary>
        internal static void LoadResources()
        {
            App.Panels.HotKeySet.ShortcutTable.ToString();
        }

        /// <summary>
        /// The hot keys are kept in program.ini: they join the session settings before these are read
        /// </summary>
        internal static void LoadCoreResources()
        {
            core.BaseApplication app = core.BaseApplication.App;
            if (app != null && !app.Settings.SettingsList.Contains(guicore.hotkeys.HotKeysManager.Instance))
            {
                app.Settings.SettingsList.Add(guicore.hotkeys.HotKeysManager.Instance);
            }
        }

        /// <summary>
        /// The hot keys get the language of the session
        /// </summary>
        internal static void InitResources(interfaces.IDataCacheAccessControl controlPoint, object ws)
        {
            if (controlPoint != null)
            {
                guicore.hotkeys.HotKeysManager.Instance.Localize(controlPoint.Settings.Locale);
            }
        }
    }
}
