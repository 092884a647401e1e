#region Using Directives

using System.ComponentModel;

using guicore.controls.element;
using utils.settings;

#endregion

namespace App.Layout
{
	partial class ColumnFilterSettings
	{
		#region Setters

		internal void SetColumn(int columnIndex)
		{
			this.columnIndex = columnIndex;
		}

		internal void SetRule(int operation)
		{
			this.rule = operation;
		}

		internal void SetValue(string what)
		{
			this.what = what;
		}

		internal void SetEnabled(bool isEnabled)
		{
			this.enabled = isEnabled;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Columns of the filtered table
		/// </summary>
		internal LayoutColumnCollection Range
		{
			get { return this.range; }
			set { this.range = value; }
		}

		[TypeConverter(typeof(ColumnIndexConverter))]
		public int Column
		{
			[XmlValueCoverter("fsc1", typeof(int), 1)]
			get { return this.columnIndex; }
			[XmlValueCoverter("fsc1", typeof(int), 2)]
			set { this.columnIndex = value; }
		}

		[TypeConverter(typeof(FilterRuleConverter))]
		public int Rule
		{
			[XmlValueCoverter("fsc2", typeof(int), 1)]
			get { return this.rule; }
			[XmlValueCoverter("fsc2", typeof(int), 2)]
			set { this.rule = value; }
		}

		[TypeConverter(typeof(ColumnNameConverter))]
		public string Value
		{
			[XmlValueCoverter("fsc3", typeof(string), 1)]
			get { return this.what; }
			[XmlValueCoverter("fsc3", typeof(string), 2)]
			set { this.what = value; }
		}

		public bool Enabled
		{
			[XmlValueCoverter("fsc4", typeof(bool), 1)]
			get { return this.enabled; }
			[XmlValueCoverter("fsc4", typeof(bool), 2)]
			set { this.enabled = value; }
		}

		#endregion

		#region Editor helpers

		private static ColumnFilterSettings GetSettings(ITypeDescriptorContext context)
		{
			return controls.settings.Wrapper.GetObject(context.Instance) as ColumnFilterSettings;
		}

		/// <summary>
		/// Columns of the filter edited in the property grid
		/// </summary>
		internal static LayoutColumnCollection GetLayoutTable(ITypeDescriptorContext context)
		{
			return GetSettings(context).range;
		}

		/// <summary>
		/// Column of the filter edited in the property grid
		/// </summary>
		internal static LayoutColumn GetFilter(ITypeDescriptorContext context)
		{
			ColumnFilterSettings settings = GetSettings(context);
			return settings.range.GetColumnByItemIndex(settings.columnIndex);
		}

		#endregion
	}
}
