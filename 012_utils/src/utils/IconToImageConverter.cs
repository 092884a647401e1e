/*
 * Type converter that turns a System.Drawing.Icon into a Bitmap through ToBitmap and leaves every
 * other source type to the base TypeConverter's default handling.
 */
using System;
using System.ComponentModel;

namespace utils
{
    public class IconToImageConverter : TypeConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            System.Drawing.Icon icon = value as System.Drawing.Icon;
            if (icon != null)
                return icon.ToBitmap();
            else
                return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(System.Drawing.Icon)) return true;
            return base.CanConvertFrom(context, sourceType);
        }
    }
}
