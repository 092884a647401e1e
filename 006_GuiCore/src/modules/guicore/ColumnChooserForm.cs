/*
 * A styled dialog for choosing the columns of a layout table, plus the per-column settings it
 * edits. The constructor puts the settings object of each visible column into a checked list, with
 * the check from its Checked flag, and selects the given column's settings. It also builds a
 * one-column preview table with a plain row and a total row in the view-mode group, using the
 * source table's control point. LayoutColumnSettings holds one column's layout values, names
 * itself by its column's text, and has a converter that shows the column index as column text in a
 * property grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;
using System.ComponentModel;
using Crownwood.DotNetMagic.Controls;

using core;
using guicore.controls.element;
using controls.element;
using controls.settings;
using utils.resources;
using utils.settings;

using App.Layout;

namespace App.Forms
{
internal partial class ColumnChooserForm : controls.element.StyledForm
	{
		private IContainer components;
		private PropertyGrid InnerSettings;
		private GroupBox gb_BaseSettings;
		private GroupBox gb_InnerSettings;
		private GroupBox gb_ViewModeBar;
		private CheckedListBox checkedInnerSettingsList;
		private MyButton bOk;
		private MyButton bCancel;
		/// <summary>
		/// The source table whose columns are listed.
		/// </summary>
		private guicore.controls.element.LayoutTable _t;
		/// <summary>
		/// The preview table, built in the constructor.
		/// </summary>
		private guicore.controls.element.LayoutTable _bt;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public override Crownwood.DotNetMagic.Common.VisualStyle Style
		{
			set
			{
				base.Style = value;

				StyledForm.ApplyStyleToControl( InnerSettings, value );
				// The preview table does not exist until the constructor builds it, so a style set
				// before then skips it.
				if( _bt != null )
					_bt.BackColor = this.BackColor;
			}
			get { return base.Style; }
		}

		private bool _InitSettings = true;

		internal ColumnChooserForm( guicore.controls.element.LayoutTable table, LayoutColumn column_base )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_t = table;
			var columnsList = new System.Collections.Generic.List<LayoutColumn>();
			// The preview column is only displayed: filtering, sorting, updating and dragging are
			// switched off.
			var bt_column = new LayoutColumn( StringTable.DecodeText18708Len32(), 0, null );
			bt_column.IsFilterable = false;
			bt_column.IsSortable = false;
			bt_column.IsUpdatable = false;
			bt_column.IsDragStarter = false;
			columnsList.Add( bt_column );
			var rowsList = new System.Collections.Generic.List<LayoutRow>();
			// Row 0 gets a plain cell and row 1 a TotalCell.
			rowsList.Add( new LayoutRow( null, null ) );
			rowsList.Add( new LayoutRow( null, null ) );
			LayoutCell cell = new LayoutCell( null, 0 );
			cell.FormattedValue = ResourceConverter.GetString( StringTable.DecodeText18354Len28() );
			rowsList[ 0 ].Add( cell );
			cell = new TotalCell( StringTable.DecodeText18154Len30(), 0 );
			cell.FormattedValue = ResourceConverter.GetString( StringTable.DecodeText18154Len30() );
			rowsList[ 1 ].Add( cell );
			_bt = new LayoutTable( columnsList, rowsList, _t.ControlPoint, false );
			_bt.Dock = DockStyle.Fill;
			_bt.AutoShrink = true;
			gb_ViewModeBar.Controls.Add( _bt );
			_bt.AlignColumnsWidth( null );
			_bt.Columns[ 0 ].IsFixedSize = true;

			// Set after the preview table exists, so the Style setter also gives it the form's
			// back color.
			this.Style = table.Style;

			LayoutColumnSettings sl = null;

			foreach( LayoutColumn column in table.Columns )
			{
				// Hidden columns are left out, so a list position need not match a column index.
				if( !column.Hidden )
				{
					// Each column's Settings must be a LayoutColumnSettings, or this cast throws.
					LayoutColumnSettings settings = (LayoutColumnSettings)column.Settings;
					checkedInnerSettingsList.Items.Add( settings );
					// The new item is the last one, at Count - 1.
					checkedInnerSettingsList.SetItemChecked( checkedInnerSettingsList.Items.Count - 1, settings.Checked );
					if( column == column_base )
						sl = settings;
				}
			}
			// If the given column is hidden or not in the table, the first item is selected; with
			// an empty list nothing is selected.
			if( checkedInnerSettingsList.Items.Count > 0 )
			{
				if( sl != null )
					checkedInnerSettingsList.SelectedItem = sl;
				else
					checkedInnerSettingsList.SelectedIndex = 0;
			}

			Text = ResourceConverter.GetString( StringTable.DecodeText17690Len30() );
			gb_BaseSettings.Text = ResourceConverter.GetString( StringTable.DecodeText10728Len48() );
			gb_InnerSettings.Text = ResourceConverter.GetString( StringTable.DecodeText15898Len40() );
			gb_ViewModeBar.Text = ResourceConverter.GetString( StringTable.DecodeText15350Len46() );
			bOk.Text = ResourceConverter.GetString( StringTable.LoadText139() );
			bCancel.Text = ResourceConverter.GetString( StringTable.LoadText159() );
		}

		/// <summary>
		/// The base handler is overridden with an empty body and not called.
		/// </summary>
		protected override void StyledForm_Load( object sender, System.EventArgs e )
		{
		}
	}
}

namespace App.Layout
{
	#region Settings
	[ClassConverter( "setcm001", typeof( LayoutColumnSettings ) )]
	[Settings( "setcm001", typeof( LayoutColumnSettings ) )]
	internal partial class LayoutColumnSettings : ICloneable
	{
		/// <summary>
		/// Used by ToString and by the converter to find columns for FColIndex.
		/// </summary>
		private LayoutColumnCollection FLayoutColumnCollection;

		/// <summary>
		/// Matched against the collection's item indexes, not display positions.
		/// </summary>
		private int FColIndex;
		private int FColumnWidth;
		private float FResizeWeight;
		private int FDisplayIndex;
		private int FSortDirection;
		private int FCompareOrder;
		private string FColUni;
		private bool FChecked;
		private int FHeaderAlignment = 32;
		private Font FHeaderFont;
		private Color FHeaderForeColor;
		private Color FHeaderBackColor;
		private int FCellAlignment = 32;
		private Font FCellFont;
		private Color FCellForeColor;
		private Color FCellBackColor;
		private int FTotalAlignment = 32;
		private Font FTotalFont;
		private Color FTotalForeColor;
		private Color FTotalBackColor;

		public LayoutColumnSettings()
		{
		}

		#region ICloneable Members

		/// <summary>
		/// Fonts are reference types, so the clone shares the same Font objects, while Colors are
		/// copied as values.
		/// </summary>
		public object Clone()
		{
			LayoutColumnSettings fcsl = new LayoutColumnSettings();
			fcsl.ColumnCollection = ColumnCollection;
			fcsl.FColIndex = FColIndex;
			fcsl.FColumnWidth = FColumnWidth;
			fcsl.FResizeWeight = FResizeWeight;
			fcsl.FDisplayIndex = FDisplayIndex;
			fcsl.FSortDirection = FSortDirection;
			fcsl.FCompareOrder = FCompareOrder;
			fcsl.FColUni = FColUni;
			fcsl.FChecked = FChecked;

			fcsl.FCellAlignment = FCellAlignment;
			fcsl.FCellFont = FCellFont;
			fcsl.FCellBackColor = FCellBackColor;
			fcsl.FCellForeColor = FCellForeColor;
			fcsl.FHeaderFont = FHeaderFont;
			fcsl.FHeaderAlignment = FHeaderAlignment;
			fcsl.FHeaderBackColor = FHeaderBackColor;
			fcsl.FHeaderForeColor = FHeaderForeColor;
			fcsl.FTotalFont = FTotalFont;
			fcsl.FTotalAlignment = FTotalAlignment;
			fcsl.FTotalForeColor = FTotalForeColor;
			fcsl.FTotalBackColor = FTotalBackColor;

			return fcsl;
		}

		#endregion ICloneable Members

		/// <summary>
		/// Gives the column's text for the checked list, or an empty string when there is no
		/// collection or no column with that index.
		/// </summary>
		public override string ToString()
		{
			if( FLayoutColumnCollection != null )
			{
				LayoutColumn column = FLayoutColumnCollection.GetColumnByItemIndex( FColIndex );
				if( column != null )
					return column.Text;
			}
			return "";
		}


		/// <summary>
		/// Converts between a column index and the column's text, so a property grid can show the
		/// index as a name.
		/// </summary>
		private class ColumnIndexConverter : TypeConverter
		{
			public ColumnIndexConverter()
			{
			}

			public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
			{
				if( sourceType == typeof( string ) )
					return true;
				return base.CanConvertFrom( context, sourceType );
			}

			public override object ConvertFrom( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value )
			{
				// The first column with a matching text wins, so a repeated text always gives the
				// earlier column's index.
				if( value is string && context != null && context.Instance != null )
				{
					string s_value = (string)value;
					LayoutColumnSettings sl = (LayoutColumnSettings)context.Instance;
					foreach( LayoutColumn column in sl.FLayoutColumnCollection )
					{
						if( column.Text == s_value )
							return column.TableItemIndex;
					}
				}
				return base.ConvertFrom( context, culture, value );
			}

			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if( destinationType == typeof( string ) )
					return true;
				return base.CanConvertTo( context, destinationType );
			}

			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				if( destinationType == typeof( string ) && context != null && context.Instance != null )
				{
					// The value must be a boxed int.
					int i_value = (int)value;
					LayoutColumnSettings sl = (LayoutColumnSettings)context.Instance;
					foreach( LayoutColumn column in sl.FLayoutColumnCollection )
					{
						if( column.TableItemIndex == i_value )
							return column.Text;
					}
				}
				return base.ConvertTo( context, culture, value, destinationType );
			}

			/// <summary>
			/// True limits the grid to the listed values, so no free text can be typed.
			/// </summary>
			public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
			{
				return true;
			}

			public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
			{
				return true;
			}

			/// <summary>
			/// Only visible columns are offered; ConvertTo can still name a hidden one.
			/// </summary>
			public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
			{
				if( context != null && context.Instance != null )
				{
					LayoutColumnSettings sl = (LayoutColumnSettings)context.Instance;
					System.Collections.Generic.List<int> v = new System.Collections.Generic.List<int>();
					foreach( LayoutColumn column in sl.FLayoutColumnCollection )
					{
						if( !column.Hidden )
							v.Add( column.TableItemIndex );
					}
					return new TypeConverter.StandardValuesCollection( v );
				}
				return base.GetStandardValues( context );
			}
		}
	}

	#endregion Settings
}
