using System;
using System.ComponentModel;
using System.Drawing;

using guicore.controls.element;
using utils.settings;

namespace App.Layout
{
	internal partial class LayoutColumnSettings
	{
		[Browsable( false )]
		internal LayoutColumnCollection ColumnCollection
		{
			get { return FLayoutColumnCollection; }
			set { FLayoutColumnCollection = value; }
		}

		[TypeConverter( typeof( ColumnIndexConverter ) )]
		public int ColIndex
		{
			[XmlValueCoverter( "cs1", typeof( int ), 1 )]
			get { return FColIndex; }
			[XmlValueCoverter( "cs1", typeof( int ), 2 )]
			set { FColIndex = value; }
		}

		[Browsable( false )]
		public string FieldName
		{
			[XmlValueCoverter( "cs2", typeof( string ), 1 )]
			get { return FColUni; }
			[XmlValueCoverter( "cs2", typeof( string ), 2 )]
			set { FColUni = value; }
		}

		[Browsable( false )]
		public int ColumnWidth
		{
			[XmlValueCoverter( "cs3", typeof( int ), 1 )]
			get { return FColumnWidth; }
			[XmlValueCoverter( "cs3", typeof( int ), 2 )]
			set { FColumnWidth = value; }
		}

		[Browsable( false )]
		public float ResizeWeight
		{
			[XmlValueCoverter( "cs4", typeof( float ), 1 )]
			get { return FResizeWeight; }
			[XmlValueCoverter( "cs4", typeof( float ), 2 )]
			set { FResizeWeight = value; }
		}

		[Browsable( false )]
		public int DisplayIndex
		{
			[XmlValueCoverter( "cs5", typeof( int ), 1 )]
			get { return FDisplayIndex; }
			[XmlValueCoverter( "cs5", typeof( int ), 2 )]
			set { FDisplayIndex = value; }
		}

		[Browsable( false )]
		public int SortDirection
		{
			[XmlValueCoverter( "cs6", typeof( int ), 1 )]
			get { return FSortDirection; }
			[XmlValueCoverter( "cs6", typeof( int ), 2 )]
			set { FSortDirection = value; }
		}

		[Browsable( false )]
		public int CompareOrder
		{
			[XmlValueCoverter( "cs7", typeof( int ), 1 )]
			get { return FCompareOrder; }
			[XmlValueCoverter( "cs7", typeof( int ), 2 )]
			set { FCompareOrder = value; }
		}

		public bool Checked
		{
			[XmlValueCoverter( "cs8", typeof( bool ), 1 )]
			get { return FChecked; }
			[XmlValueCoverter( "cs8", typeof( bool ), 2 )]
			set { FChecked = value; }
		}

		[TypeConverter( typeof( ContentAlignmentTypeConverter ) )]
		public int HeaderAlignment
		{
			[XmlValueCoverter( "cs9", typeof( int ), 1 )]
			get { return FHeaderAlignment; }
			[XmlValueCoverter( "cs9", typeof( int ), 2 )]
			set { FHeaderAlignment = value; }
		}

		public Font HeaderFont
		{
			[FontConverter( "cs10", 1 )]
			get { return FHeaderFont; }
			[FontConverter( "cs10", 2 )]
			set { FHeaderFont = value; }
		}

		public Color HeaderForeColor
		{
			[ColorConverter( "cs11", 1 )]
			get { return FHeaderForeColor; }
			[ColorConverter( "cs11", 2 )]
			set { FHeaderForeColor = value; }
		}

		public Color HeaderBackColor
		{
			[ColorConverter( "cs12", 1 )]
			get { return FHeaderBackColor; }
			[ColorConverter( "cs12", 2 )]
			set { FHeaderBackColor = value; }
		}

		[TypeConverter( typeof( ContentAlignmentTypeConverter ) )]
		public int CellAlignment
		{
			[XmlValueCoverter( "cs13", typeof( int ), 1 )]
			get { return FCellAlignment; }
			[XmlValueCoverter( "cs13", typeof( int ), 2 )]
			set { FCellAlignment = value; }
		}

		public Font CellFont
		{
			[FontConverter( "cs14", 1 )]
			get { return FCellFont; }
			[FontConverter( "cs14", 2 )]
			set { FCellFont = value; }
		}

		public Color CellForeColor
		{
			[ColorConverter( "cs15", 1 )]
			get { return FCellForeColor; }
			[ColorConverter( "cs15", 2 )]
			set { FCellForeColor = value; }
		}

		public Color CellBackColor
		{
			[ColorConverter( "cs16", 1 )]
			get { return FCellBackColor; }
			[ColorConverter( "cs16", 2 )]
			set { FCellBackColor = value; }
		}

		[TypeConverter( typeof( ContentAlignmentTypeConverter ) )]
		public int TotalAlignment
		{
			[XmlValueCoverter( "cs17", typeof( int ), 1 )]
			get { return FTotalAlignment; }
			[XmlValueCoverter( "cs17", typeof( int ), 2 )]
			set { FTotalAlignment = value; }
		}

		public Font TotalFont
		{
			[FontConverter( "cs18", 1 )]
			get { return FTotalFont; }
			[FontConverter( "cs18", 2 )]
			set { FTotalFont = value; }
		}

		public Color TotalForeColor
		{
			[ColorConverter( "cs19", 1 )]
			get { return FTotalForeColor; }
			[ColorConverter( "cs19", 2 )]
			set { FTotalForeColor = value; }
		}

		public Color TotalBackColor
		{
			[ColorConverter( "cs20", 1 )]
			get { return FTotalBackColor; }
			[ColorConverter( "cs20", 2 )]
			set { FTotalBackColor = value; }
		}
	}
}
