/*
 * Converts price properties between text and double. Both directions find the Instrument through
 * the settings object wrapped in context.Instance. Parsed text is rounded and then checked against
 * that instrument, and a stored double is formatted for display by the same instrument.
 */
using System;
using System.ComponentModel;
using controls.settings;
using core.data;
using utils;

namespace App.Converters
{
	class PriceValueConverter : TypeConverter
	{
		// Overrides the CanConvertFrom method of TypeConverter.
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		// Overrides the CanConvertTo method of TypeConverter.
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		// Overrides the ConvertFrom method of TypeConverter.
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
			{
				// The parse target starts at 0.25 and is passed by reference to TryParseDouble,
				// which may overwrite it.
				double dValue = 0.25;
				Utils.TryParseDouble((string)value, ref dValue);
				SettingsBase actionObject = (SettingsBase)Wrapper.GetObject(context.Instance);
				// When the wrapped object is not a settings object with an owner, instr stays null
				// and the null is passed to the Instrument helpers.
				Instrument instr = (Instrument)(actionObject != null ? actionObject.ObjInstrument : null);
				// Rounding comes before the check, so the check sees the rounded value.
				dValue = Instrument.RoundValueNew(dValue, instr);
				dValue = Instrument.CheckPriceValue(dValue, instr);
				return dValue;
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				SettingsBase actionObject = (SettingsBase)Wrapper.GetObject(context.Instance);
				Instrument instr = (Instrument)(actionObject != null ? actionObject.ObjInstrument : null);
				// The cast means only a boxed double can be formatted here. Any other value type
				// throws InvalidCastException.
				return Instrument.FormatValue((double)value, instr);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
