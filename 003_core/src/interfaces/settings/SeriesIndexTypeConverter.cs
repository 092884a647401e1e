/*
 * Lets a property grid show an integer series index as its series name. ConvertFrom searches the
 * data provider's series for a name and returns its index, and ConvertTo turns an index back into
 * a name. GetStandardValues offers every index whose name is non-empty as the only allowed
 * choices. Subclasses decide where the SeriesObject comes from; the single-series one reads it by
 * reflection from a property of the edited instance.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using App.Settings;

namespace interfaces.settings
{
	/// <summary>
	/// Summary description for SeriesIndexTypeConverter.
	/// </summary>
	public abstract class SeriesIndexTypeConverter : TypeConverter
	{
		#region Private Methods
		protected abstract SeriesObject GetSeriesObject(ITypeDescriptorContext context);
		#endregion

		#region TypeConverter Members
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom (context, sourceType);
		}
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				string seriesName = (string)value;
				SeriesObject series = GetSeriesObject(context);
				// The first index with an equal name wins. With no match, or no series or
				// provider, the call falls through to the base converter, which throws
				// NotSupportedException.
				for (int i = 0; series != null && series.DataProvider != null && i < series.DataProvider.SeriesCount; i++)
				{
					if (series.DataProvider.GetSeriesName(i) == seriesName)
					{
						return i;
					}
				}
			}
			return base.ConvertFrom (context, culture, value);
		}
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}
			return base.CanConvertTo (context, destinationType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				int index = (int)value;
				SeriesObject series = GetSeriesObject(context);
				if (series != null && series.DataProvider != null)
				{
					// Too large an index is clamped to the last series: with three series, index 5
					// shows the name of index 2.
					if (index >= series.DataProvider.SeriesCount)
						index = series.DataProvider.SeriesCount-1;
					return series.DataProvider.GetSeriesName(index);
				}
				// Without a series or provider, a fixed table string is shown.
				return StringTable.DecodeString117();
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			if (context != null)
			{
				object instance = context.Instance;
				string property = context.PropertyDescriptor.Name;

				SeriesObject originalSeries = GetSeriesObject(context);
				ArrayList list = new ArrayList();
				if (originalSeries.DataProvider != null)
				{
					int seriesCount = originalSeries.DataProvider.SeriesCount;
					for (int i = 0; i < seriesCount; i++)
					{
						SeriesObject series = (SeriesObject)originalSeries.Clone();
						// Example: names "A", "" and "C" yield standard values 0 and 2.
						if (series.DataProvider.GetSeriesName(i) != "") 
						{
							list.Add(i);
						}
					}
				}
				return new TypeConverter.StandardValuesCollection(list);
			}
			return base.GetStandardValues (context);
		}
		#endregion
	}
	/// <summary>
	/// Summary description for SingleSeriesIndexTypeConverter.
	/// </summary>
	public class SingleSeriesIndexTypeConverter : SeriesIndexTypeConverter
	{
		#region Private Methods
		protected override SeriesObject GetSeriesObject(ITypeDescriptorContext context)
		{
			SeriesObject series = null;
			if (context != null)
			{
				try 
				{
					object instance = context.Instance;
					string property = StringTable.DecodeString127();
					// Any exception from the reflective read is swallowed and null is returned,
					// which ConvertFrom and ConvertTo treat as having no series.
					series = (SeriesObject)instance.GetType().InvokeMember(property, System.Reflection.BindingFlags.GetProperty, null, instance, null);
				}
				catch (Exception) 
				{
				}
			}
			return series;
		}
		#endregion
	}
}
