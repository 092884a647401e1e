/*
 * Holds one column filter, tied by reference to a layout column collection, together with the type
 * converters its settings page uses. The filter consists of a column index, a rule number, a
 * search text and an enabled flag. ColumnIndexConverter turns a column's text into its
 * TableItemIndex and back, and offers the indices of visible filterable columns.
 * FilterRuleConverter pairs eight fixed keys with the rule numbers 0 to 7. ColumnNameConverter
 * suggests the values of the chosen column's dictionary while still accepting typed text. ToString
 * joins the filter's pieces into one line of text.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Collections.Generic;

using guicore.controls.element;
using utils.resources;
using App.Forms;

#endregion

namespace App.Layout
{
	/// <summary>
	/// Range: Column, Filter: Column -> Filter
	/// </summary>
	[utils.settings.ClassConverter("fscmr", typeof(ColumnFilterSettings))]
	[controls.settings.Settings("fscmr", typeof(ColumnFilterSettings))]
	partial class ColumnFilterSettings : System.ICloneable
	{
		private class ColumnIndexConverter : System.ComponentModel.TypeConverter
		{
			public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType)
			{
				// Strings convert only when a context is given, since the column list comes from
				// it; without one the base answer applies.
				if (sourceType == typeof(string) && context != null)
					return true;

				return base.CanConvertFrom(context, sourceType);
			}

			public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				if (value is string && context != null)
				{
					LayoutColumnCollection lct = ColumnFilterSettings.GetLayoutTable(context);
					// The first column whose Text equals the string wins, so two columns with the
					// same text resolve to the earlier one. With no match, the base TypeConverter
					// throws NotSupportedException.
					foreach (LayoutColumn lc in lct)
						if (lc.Text == (string)value)
							return lc.TableItemIndex;
				}
				return base.ConvertFrom(context, culture, value);
			}

			public override System.Boolean CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
			{
				if (destinationType == typeof(string) && context != null)
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
			{
				if (destinationType == typeof(string) && context != null)
				{
					LayoutColumnCollection lct = ColumnFilterSettings.GetLayoutTable(context);
					// value must be a boxed int; the column with that item index supplies the
					// text.
					return lct.GetColumnByItemIndex((int)value).Text;
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}

			public override System.Boolean GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
			{
				// Exclusive: the editor offers only the standard values, not free text.
				return true;
			}

			public override System.Boolean GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
			{
				return true;
			}

			public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
			{
				if (context != null)
				{
					LayoutColumnCollection lct = ColumnFilterSettings.GetLayoutTable(context);
					List<int> values = new List<int>();
					// Example: columns with item indices 7, 2 and 5, where 5 is hidden, give the
					// sorted list 2, 7.
					foreach (LayoutColumn lc in lct)
						//only filterable, not hidden
						if (!lc.Hidden && lc.IsFilterable)
							values.Add(lc.TableItemIndex);
					values.Sort();
					return new StandardValuesCollection(values);
				}

				return base.GetStandardValues(context);
			}
		}

		private class FilterRuleConverter : controls.settings.VariantTypeConverter
		{
			public override string[] Keys
			{
				// The eight keys line up by position with the eight values 0 to 7 in Values, so
				// keep both arrays in step when editing either.
				get { return new string[] { StringTable.DecodeText26746Len26(), StringTable.DecodeText26342Len32(), StringTable.DecodeText25912Len30(), StringTable.DecodeText25586Len36(), StringTable.DecodeText23784Len24(), StringTable.DecodeText23784Len36(), StringTable.DecodeText22896Len24(), StringTable.DecodeText22896Len36() }; }
			}

			public override object[] Values
			{
				get { return new object[] { 0, 1, 2, 3, 4, 5, 6, 7 }; }
			}
		}

		private class ColumnNameConverter : System.ComponentModel.StringConverter
		{
			public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
			{
				// Not exclusive: the dictionary values are suggestions only, and any other text is
				// still accepted.
				return false;
			}

			public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
			{
				return true;
			}

			public override TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
			{
				if (context != null)
				{
					LayoutColumn lc = ColumnFilterSettings.GetFilter(context);
					return new StandardValuesCollection(lc.Dictionary.Values);
				}

				return base.GetStandardValues(context);
			}
		}

		private LayoutColumnCollection range; //reference
		private int rule;
		private int columnIndex;
		private string what = "";
		private bool enabled = true;
		private FilterRuleConverter ruleConverter = new FilterRuleConverter();

		public ColumnFilterSettings()
		{}

		#region ICloneable

		public object Clone()
		{
			ColumnFilterSettings newSettings = new ColumnFilterSettings();

			newSettings.rule = this.rule;
			newSettings.columnIndex = this.columnIndex;
			newSettings.enabled = this.enabled;
			newSettings.what = this.what;
			// The clone shares the same column collection rather than a copy of it; its rule
			// converter is its own new instance.
			newSettings.range = this.range;

			return newSettings;
		}
		#endregion

		public override string ToString()
		{
			// Needs range to be set and to hold a column with item index columnIndex.
			string range = this.range.GetColumnByItemIndex(this.columnIndex).Text;
			string sign = this.ruleConverter.ConvertToString(this.rule);
			string sEnabled = "";
			// The disabled marker is added only when the filter is off; an enabled filter ends
			// with the fixed string after what.
			if (!this.enabled)
				sEnabled = StringTable.DecodeText288Len2() + ResourceConverter.GetString(StringTable.DecodeText27154Len36()) + StringTable.DecodeText290Len2();

			return range + StringTable.LoadText110() + sign + StringTable.DecodeText3578Len4() + what + StringTable.DecodeText26824Len4() + sEnabled;
		}
	}
}
