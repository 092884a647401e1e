using System;
using System.ComponentModel;
using System.Globalization;
using utils.resources;

namespace controls.settings
{
	/// <summary>
	/// Converter of a member that takes one of a fixed list of values: Values[i] is shown as the
	/// resource string of Keys[i], and the editor offers the list.
	/// </summary>
	public abstract class VariantTypeConverter : TypeConverter
	{
		public abstract string[] Keys
		{
			get;
		}

		public abstract object[] Values
		{
			get;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text != null)
			{
				string[] keys = Keys;
				object[] values = Values;
				for (int i = 0; i < keys.Length && i < values.Length; i++)
				{
					if (text == GetText(keys[i]) || text == keys[i])
					{
						return values[i];
					}
				}
				throw new FormatException(text);
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				string[] keys = Keys;
				object[] values = Values;
				for (int i = 0; i < keys.Length && i < values.Length; i++)
				{
					if (Equals(values[i], value))
					{
						return GetText(keys[i]);
					}
				}
				return value != null ? value.ToString() : string.Empty;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(Values);
		}

		private static string GetText(string key)
		{
			string text = ResourceConverter.GetString(key);
			return string.IsNullOrEmpty(text) ? key : text;
		}
	}
}
