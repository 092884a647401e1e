/*
 * Defines the argument, base-cell and column types that a layout table uses for mouse handling,
 * measuring, painting and persisted column settings. LayoutCellBase turns internal Raise* calls
 * from the table into overridable On* hooks, and declares the measuring and painting members that
 * LayoutColumn implements for its header cell. LayoutColumn holds width, sort, filter, visibility
 * and header, total and cell styling, and keeps each color's brush (and the header pen) in step
 * with that color. Its mouse, measuring, image-bound and metrics code dereferences the owning
 * table, so Table must be set before any of them run. The ISettable Settings setter applies a
 * LayoutColumnSettings object through the same property setters that ordinary callers use.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;

using core;
using controls.element;
using utils.settings;
using utils.resources;

using App.Layout;

namespace guicore.controls.element
{
/// <summary>
/// Carries the clicked column with the mouse data; the column is fixed at construction, while
/// Processed stays writable so a handler can mark the click as handled.
/// </summary>
public class LayoutColumnClickArgs : MouseEventArgs
    {
        private LayoutColumn FColumn;
        private bool FProcessed;

        public LayoutColumn Column
        {
            get { return FColumn; }
        }

        public bool Processed
        {
            get { return FProcessed; }
            set { FProcessed = value; }
        }

        public LayoutColumnClickArgs( LayoutColumn column, MouseButtons mouseButton, int clicks, int x, int y, int delta )
            : base( mouseButton, clicks, x, y, delta )
        {
            FColumn = column;
        }

        /// <summary>
        /// Copies button, clicks, position and wheel delta from an existing mouse event so that
        /// only the column needs adding.
        /// </summary>
        public LayoutColumnClickArgs( LayoutColumn column, MouseEventArgs baseArgs )
            : base( baseArgs.Button, baseArgs.Clicks, baseArgs.X, baseArgs.Y, baseArgs.Delta )
        {
            FColumn = column;
        }
    }


	/// <summary>
	/// The internal Raise* methods are the entry points the table calls; each forwards to a
	/// protected hook that does nothing unless a subclass overrides it.
	/// </summary>
	public abstract class LayoutCellBase
	{
		/// <summary>
		/// The owning table; LayoutColumn reads it in its mouse, measuring and painting members, so
		/// it must be assigned before those members run.
		/// </summary>
		protected LayoutTable FTable;

		public LayoutTable Table
		{
			get { return FTable; }
			set { FTable = value; }
		}

		internal void RaiseMouseEnter( EventArgs args )
		{
			OnMouseEnter( args );
		}

		internal void RaiseMouseLeave( EventArgs args )
		{
			OnMouseLeave( args );
		}

		internal void RaiseMouseMove( LayoutMouseEventArgs args )
		{
			OnMouseMove( args );
		}

		internal void RaiseMouseDown( LayoutMouseEventArgs args )
		{
			OnMouseDown( args );
		}

		internal void RaiseMouseUp( LayoutMouseEventArgs args )
		{
			OnMouseUp( args );
		}

		protected virtual void OnMouseLeave( EventArgs e )
		{
		}

		protected virtual void OnMouseEnter( EventArgs e )
		{
		}

		protected virtual void OnMouseMove( LayoutMouseEventArgs e )
		{
		}

		protected virtual void OnMouseDown( LayoutMouseEventArgs e )
		{
		}

		protected virtual void OnMouseUp( LayoutMouseEventArgs e )
		{
		}

		/// <summary>
		/// Measuring and painting are left to subclasses; LayoutColumn measures its header text
		/// using the header font, the header alignment and the table's cell padding.
		/// </summary>
		internal abstract int MeasureWidth( Graphics gr );

		internal abstract int MeasureHeight( Graphics gr );

		internal abstract void PaintContent( Graphics gr, Rectangle rect, int rowIndex );

		protected abstract void OnPaintBackgrownd( Graphics gr, Rectangle rect, int rowIndex );

		protected abstract void OnPaintForeground( Graphics gr, Rectangle rect );

		protected abstract void OnPaintBorder( Graphics gr, Rectangle rect );

		protected abstract void OnPaintSelection( Graphics gr, Rectangle rect );

		internal abstract TextLayoutCell CellMetrics { get; }
	}


	public partial class LayoutColumn : LayoutCellBase, ISettable
	{
		private LayoutColumnCollection FCollection;
		private ColumnStates FStates;
		public HashedQueue Dictionary { get { return FDictionary; } }
		private HashedQueue FDictionary = new HashedQueue();
		private ColumnParams FParameters;
		private string FName = "";
		private bool FIsDragStarter = false;
		/// <summary>
		/// Default width 50 and minimum 10; the Width setter raises smaller values to the minimum,
		/// but AutoSizeWidth writes FWidth directly after doing its own clamping.
		/// </summary>
		private int FWidth = 50;
		private int FMinWidth = 10;
		private bool FIsFixedSize = false;
		private int FTableItemIndex = 0;
		private int FDisplayIndex = 0;
		private SortOrder FSortOrder = SortOrder.None;
		/// <summary>
		/// Only meaningful while a sort is active; the SortOrder setter resets it to 0 when the
		/// order becomes None.
		/// </summary>
		private int FCompareOrder = 0;
		private IExtendedComparer FComparer = new dataview.BaseComparer();
		/// <summary>
		/// Visible reports true only when this is true and FHidden is false, so Hidden overrides a
		/// visible column.
		/// </summary>
		private bool FVisible = true;
		private bool FHidden = false;
		private bool FIsSortable = true;
		private bool FIsFilterable = true;
		private bool FIsFilteredBy = false;
		private bool FIsUpdatable = true;
		private System.Drawing.ContentAlignment FHeaderAlignment = ContentAlignment.MiddleCenter;
		/// <summary>
		/// Each color below has a matching brush (and the header color also a pen) built from the
		/// same default; the color setters replace the brush and dispose the old one.
		/// </summary>
		private Font FHeaderFont = new Font( FontFamily.GenericSansSerif, 8, FontStyle.Regular );
		private Pen FHeaderPen = new Pen( System.Drawing.Color.Black );
		private Brush FHeaderBrush = new SolidBrush( System.Drawing.Color.Black );
		private System.Drawing.Color FHeaderForeColor = System.Drawing.Color.Black;
		private Brush FHeaderBackBrush = new SolidBrush( System.Drawing.Color.WhiteSmoke );
		private System.Drawing.Color FHeaderBackColor = System.Drawing.Color.WhiteSmoke;
		private Boolean FShowTotal = false;
		private Font FTotalFont = new Font( FontFamily.GenericSansSerif, 8, FontStyle.Regular );
		private System.Drawing.ContentAlignment FTotalAlignment = ContentAlignment.MiddleLeft;
		private System.Drawing.Color FTotalBackColor = System.Drawing.Color.White;
		private Brush FTotalBackBrush = new SolidBrush( System.Drawing.Color.White );
		private System.Drawing.Color FTotalForeColor = System.Drawing.Color.Red;
		private Brush FTotalForeBrush = new SolidBrush( System.Drawing.Color.Red );
		private ColumnTotalType FTotalType;
		private string FTotalText;
		private System.Drawing.ContentAlignment FCellAlignment = ContentAlignment.MiddleRight;
		private Font FCellFont = new Font( FontFamily.GenericSansSerif, 8, FontStyle.Regular );
		private Brush FCellForeBrush = new SolidBrush( System.Drawing.Color.Black );
		private System.Drawing.Color FCellForeColor = System.Drawing.Color.Black;
		/// <summary>
		/// Alternate-row background; its default is independent, but setting CellBackColor rebuilds
		/// it as a darker shade of the new back color.
		/// </summary>
		private Brush FCellAltBrush = new SolidBrush( System.Drawing.Color.FromArgb( 240, 240, 240 ) );
		private Brush FCellBackBrush = new SolidBrush( System.Drawing.Color.White );
		private System.Drawing.Color FCellBackColor = System.Drawing.Color.White;
		private ColumnViewModeBarType FBarType;
		/// <summary>
		/// Stays Empty until layout code sets it; GetImageBounds returns Empty for as long as it is
		/// Empty.
		/// </summary>
		private System.Drawing.Rectangle FRectangleArea = System.Drawing.Rectangle.Empty;

		/// <summary>
		/// Returns whatever ProcessUp returns; subclasses override ProcessUp to change the result,
		/// and the default is true.
		/// </summary>
		internal bool HandleMouseUp( LayoutMouseEventArgs args )
		{
			return ProcessUp( args );
		}
		protected virtual bool ProcessUp( LayoutMouseEventArgs args )
		{
			return true;
		}

		/// <summary>
		/// With null parameters every field keeps its initializer. Width is assigned before
		/// MinWidth, so it is clamped against the default minimum of 10: parameters with Width 5
		/// and MinWidth 2 leave width 10 and minimum 2.
		/// </summary>
		public LayoutColumn( string name, int tableItemIndex, ColumnParams colParams )
		{
			FTableItemIndex = tableItemIndex;
			FName = name;
			FParameters = colParams;
			if( colParams != null )
			{
				Width = colParams.Width;
				this.MinWidth = colParams.MinWidth;
				this.Visible = colParams.Visible;
				this.Hidden = colParams.Hidden;
				// Any non-null total text turns the total on, including an empty string.
				ShowTotal = colParams.TotalText != null;

				IsFilterable = colParams.IsFilterable;
				IsSortable = colParams.IsSortable;
				Comparer = colParams.Comparer;
				IsDragStarter = colParams.IsDragStarter;
				IsFixedSize = colParams.IsFixedSize;

				TotalText = colParams.TotalText;
				TotalType = colParams.TotalType;

				HeaderAlignment = colParams.HeaderAlignment;
				CellAlignment = colParams.CellAlignment;
				TotalAlignment = colParams.TotalAlignment;
			}
		}

		/// <summary>
		/// Shows the resource text found for the column's name, the same value as the Text
		/// property.
		/// </summary>
		public override string ToString()
		{
			return ResourceConverter.GetString( Name );
		}

		internal LayoutColumnCollection Collection
		{
			get { return FCollection; }
			set { FCollection = value; }
		}

		internal ColumnStates States
		{
			get { return FStates; }
			set { FStates = value; }
		}

		internal ColumnParams Parameters
		{
			get { return FParameters; }
			set { FParameters = value; }
		}

		public string Name
		{
			get { return FName; }
			internal set { FName = value; }
		}

		public string Text
		{
			get { return ResourceConverter.GetString( FName ); }
		}

		public Boolean IsDragStarter
		{
			get { return FIsDragStarter; }
			set { FIsDragStarter = value; }
		}

		public int Width
		{
			get { return FWidth; }
			// Values below the current minimum are raised to it, for example 3 with a minimum of
			// 10 gives 10; later changes to MinWidth do not re-clamp a width already stored.
			set
			{
				if( value < FMinWidth )
					FWidth = FMinWidth;
				else
					FWidth = value;
			}
		}

		public int MinWidth
		{
			get { return FMinWidth; }
			set { FMinWidth = value; }
		}

		public Boolean IsFixedSize
		{
			get { return FIsFixedSize; }
			set { FIsFixedSize = value; }
		}

		public int TableItemIndex
		{
			get { return FTableItemIndex; }
			internal set { FTableItemIndex = value; }
		}

		public int DisplayIndex
		{
			get { return FDisplayIndex; }
			set { FDisplayIndex = value; }
		}

		public SortOrder SortOrder
		{
			get { return FSortOrder; }
			// Setting None also clears CompareOrder to 0; any other order keeps the existing
			// CompareOrder, which callers set separately.
			set
			{
				FSortOrder = value;
				if( value == SortOrder.None )
				{
					FCompareOrder = 0;
				}
			}
		}

		public int CompareOrder
		{
			get { return FCompareOrder; }
			set { FCompareOrder = value; }
		}

		public IExtendedComparer Comparer
		{
			get { return FComparer; }
			set { FComparer = value; }
		}

		public Boolean Visible
		{
			get { return FVisible && !FHidden; }
			set { FVisible = value; }
		}

		public Boolean Hidden
		{
			get { return FHidden; }
			set { FHidden = value; }
		}

		public Boolean IsSortable
		{
			get { return FIsSortable; }
			set { FIsSortable = value; }
		}

		public Boolean IsFilterable
		{
			get { return FIsFilterable; }
			set { FIsFilterable = value; }
		}

		public Boolean IsFilteredBy
		{
			get { return FIsFilteredBy; }
			set { FIsFilteredBy = value; }
		}

		public Boolean IsUpdatable
		{
			get { return FIsUpdatable; }
			set { FIsUpdatable = value; }
		}

		public ContentAlignment HeaderAlignment
		{
			get { return FHeaderAlignment; }
			set { FHeaderAlignment = value; }
		}

		public Font HeaderFont
		{
			get { return FHeaderFont; }
			set { FHeaderFont = value; }
		}

		internal Pen HeaderPen
		{
			get { return FHeaderPen; }
		}

		internal Brush HeaderBrush
		{
			get { return FHeaderBrush; }
		}

		public Color HeaderForeColor
		{
			get { return FHeaderForeColor; }
			set
			{
				// The new brush and pen are created before the old ones are disposed, so the
				// fields never point at a disposed object.
				FHeaderForeColor = value;
				Brush b = FHeaderBrush;
				FHeaderBrush = new SolidBrush( value );
				b.Dispose();
				Pen p = FHeaderPen;
				FHeaderPen = new Pen( value );
				p.Dispose();
			}
		}

		internal Brush HeaderBackBrush
		{
			get { return FHeaderBackBrush; }
		}

		public Color HeaderBackColor
		{
			get { return FHeaderBackColor; }
			set
			{
				// Same swap as the fore color: the new brush is stored first, then the old one is
				// released.
				Brush b = FHeaderBackBrush; FHeaderBackColor = value;
				FHeaderBackBrush = new SolidBrush( value );
				b.Dispose();
			}
		}

		public Boolean ShowTotal
		{
			get { return FShowTotal; }
			set { FShowTotal = value; }
		}

		public Font TotalFont
		{
			get { return FTotalFont; }
			set { FTotalFont = value; }
		}

		public ContentAlignment TotalAlignment
		{
			get { return FTotalAlignment; }
			set { FTotalAlignment = value; }
		}

		public Color TotalBackColor
		{
			get { return FTotalBackColor; }
			set
			{
				FTotalBackColor = value;
				Brush b = FTotalBackBrush;
				FTotalBackBrush = new SolidBrush( value );
				b.Dispose();
			}
		}

		internal Brush TotalBackBrush
		{
			get { return FTotalBackBrush; }
		}

		public Color TotalForeColor
		{
			get { return FTotalForeColor; }
			set
			{
				FTotalForeColor = value;
				Brush b = FTotalForeBrush;
				FTotalForeBrush = new SolidBrush( value );
				b.Dispose();
			}
		}

		internal Brush TotalForeBrush
		{
			get { return FTotalForeBrush; }
		}

		public ColumnTotalType TotalType
		{
			get { return FTotalType; }
			set { FTotalType = value; }
		}

		public String TotalText
		{
			get { return FTotalText; }
			set { FTotalText = value; }
		}

		public ContentAlignment CellAlignment
		{
			get { return FCellAlignment; }
			set { FCellAlignment = value; }
		}

		public Font CellFont
		{
			get { return FCellFont; }
			set { FCellFont = value; }
		}

		internal Brush CellForeBrush
		{
			get { return FCellForeBrush; }
		}

		public Color CellForeColor
		{
			get { return FCellForeColor; }
			set
			{
				FCellForeColor = value;
				Brush b = FCellForeBrush;
				FCellForeBrush = new SolidBrush( value );
				b.Dispose();
			}
		}

		internal Brush CellAltBrush
		{
			get { return FCellAltBrush; }
		}

		internal Brush CellBackBrush
		{
			get { return FCellBackBrush; }
		}

		public Color CellBackColor
		{
			get { return FCellBackColor; }
			set
			{
				FCellBackColor = value;
				// Setting the back color rebuilds two brushes: the plain one, and the alternate
				// one from utils.Utils.DarkenColor with an amount of 15.
				Brush b = FCellBackBrush; FCellBackBrush = new SolidBrush( value );
				b.Dispose();
				b = FCellAltBrush; FCellAltBrush = new SolidBrush( utils.Utils.DarkenColor( value, 15 ) );
				b.Dispose();
			}
		}

		public ColumnViewModeBarType BarType
		{
			get { return FBarType; }
			set { FBarType = value; }
		}

		protected override void OnMouseDown( LayoutMouseEventArgs e )
		{
			base.OnMouseDown( e );
		}

		protected override void OnMouseMove( LayoutMouseEventArgs e )
		{
			// Repaints the table on every move over the header, passing false to DoInvalidate,
			// before running the base hook.
			FTable.DoInvalidate( false );
			base.OnMouseMove( e );
		}

		protected override void OnMouseLeave( EventArgs e )
		{
			FTable.DoInvalidate( false );
			base.OnMouseLeave( e );
		}

		protected override void OnMouseUp( LayoutMouseEventArgs e )
		{
			base.OnMouseUp( e );
		}

		public Rectangle RectangleArea
		{
			get { return FRectangleArea; }
			internal set { FRectangleArea = value; }
		}

		/// <summary>
		/// Fixed-size columns are left as they are. Otherwise the table's measurement of the column
		/// and the header text width are each floored at MinWidth and the larger one is kept: table
		/// 40, header 60 and minimum 10 give 60.
		/// </summary>
		internal void AutoSizeWidth()
		{
			if( !IsFixedSize )
			{
				Graphics gr = System.Drawing.Graphics.FromHwnd( FTable.Handle );
				int width = FTable.measureColumnWidth( gr, this );
				if( width < FMinWidth )
				{
					width = FMinWidth;
				}
				int newwidth = MeasureWidth( gr );
				if( newwidth < FMinWidth )
				{
					newwidth = FMinWidth;
				}
				if( width > newwidth )
				{
					FWidth = width;
				}
				else
				{
					FWidth = newwidth;
				}
			}
		}

		/// <summary>
		/// Fixed-size columns and empty text return the current width. Otherwise the text is
		/// measured with a layout origin at the cell padding and 4 pixels are added to the
		/// truncated width, so 37.8 becomes 41.
		/// </summary>
		private int MeasureTextWidth( String text, Font font, ContentAlignment align )
		{
			if( !FIsFixedSize && !String.IsNullOrEmpty( text ) )
			{
				Graphics gs = System.Drawing.Graphics.FromHwnd( FTable.Handle );
				StringFormat stringFormat = TextFormats.GetStringFormat( align );
				SizeF newsize = gs.MeasureString( text, font, new Point( FTable.CellPaddingSize, FTable.CellPaddingSize ), stringFormat );
				gs.Dispose();
				return ( int )newsize.Width + 4;
			}
			else
			{
				return FWidth;
			}
		}

		/// <summary>
		/// Both measurements use the localized Text, not Name, with the header alignment, font and
		/// table padding.
		/// </summary>
		internal override int MeasureWidth( Graphics gs )
		{
			return TextFormats.MeasureText( gs, Text, HeaderAlignment, HeaderFont, FTable.CellPaddingSize ).Width;
		}

		internal override int MeasureHeight( Graphics gs )
		{
			return TextFormats.MeasureText( gs, Text, HeaderAlignment, HeaderFont, FTable.CellPaddingSize ).Height;
		}

		/// <summary>
		/// Places the image against the right edge, 2 pixels plus the padding inside it, and
		/// centers it vertically. For rec (100, 20, 80, 24), a 16x16 image and padding 3: x =
		/// 100+80-16-2-3 = 159 and y = 20+(24-16)/2 = 24. The Empty test is on RectangleArea, not
		/// on rec.
		/// </summary>
		internal Rectangle GetImageBounds( Rectangle rec, Image img, int padding )
		{
			if( img != null && RectangleArea != Rectangle.Empty )
			{
				int x = rec.X + rec.Width - img.Width - 2 - padding;
				int y = rec.Y + ( rec.Height - img.Height ) / 2;
				return new Rectangle( x, y, img.Width, img.Height );
			}
			return Rectangle.Empty;
		}

		/// <summary>
		/// Header cells ignore rowIndex and fill the whole rectangle with one color.
		/// </summary>
		protected override void OnPaintBackgrownd( Graphics gr, Rectangle rect, int rowIndex )
		{
			gr.FillRectangle( FHeaderBackBrush, rect );
		}

		protected override void OnPaintForeground( Graphics gr, Rectangle rect )
		{
			TextFormats.DrawText( gr, rect, Text, FHeaderAlignment, FHeaderFont, FHeaderBrush, FTable.CellPaddingSize );
		}

		/// <summary>
		/// Header cells draw no selection.
		/// </summary>
		protected override void OnPaintSelection( Graphics gs, Rectangle rect )
		{
		}

		internal override TextLayoutCell CellMetrics
		{
			get
			{
				// A new object is built on each read from the current width, the table's header
				// height and the header text style.
				return new TextLayoutCell( FWidth, FTable.HeaderHeight, Text, HeaderAlignment, HeaderFont, FTable.CellPaddingSize );
			}
		}

		public ICloneable Settings
		{
			get { return CreateSettings(); }
			set
			{
				// Objects of any other type are ignored, which matches the test done by
				// CheckSettings.
				LayoutColumnSettings settings = value as LayoutColumnSettings;
				if( settings != null )
				{
					if( !IsFixedSize )
						Width = settings.ColumnWidth;
					// Stored display indexes count from 1, and 0 or less means none was stored: a
					// stored 3 becomes 2.
					if( settings.DisplayIndex > 0 )
						DisplayIndex = settings.DisplayIndex - 1;
					// SortOrder is set before CompareOrder, so the stored compare order survives
					// even when the sort is None.
					SortOrder = (SortOrder)settings.SortDirection;
					CompareOrder = settings.CompareOrder;
					// Only the visible flag is restored; the Hidden flag is left as it is and
					// still overrides it.
					Visible = settings.Checked;

					CellAlignment = (ContentAlignment)settings.CellAlignment;
					CellFont = settings.CellFont;
					CellBackColor = settings.CellBackColor;
					CellForeColor = settings.CellForeColor;

					HeaderFont = settings.HeaderFont;
					HeaderAlignment = (ContentAlignment)settings.HeaderAlignment;
					HeaderBackColor = settings.HeaderBackColor;
					HeaderForeColor = settings.HeaderForeColor;

					TotalFont = settings.TotalFont;
					TotalAlignment = (ContentAlignment)settings.TotalAlignment;
					TotalForeColor = settings.TotalForeColor;
					TotalBackColor = settings.TotalBackColor;
				}
			}
		}

		public bool CheckSettings( ICloneable settings )
		{
			return settings is LayoutColumnSettings;
		}
	}


	/// <summary>
	/// Starts with only the data object; VisualObject stays null until someone assigns it through
	/// its public setter.
	/// </summary>
	public class LayoutCreateItemArgs : EventArgs
	{
		private object FDataObject;
		public object DataObject { get { return FDataObject; } set { FDataObject = value; } }

		private object FVisualObject;
		public object VisualObject { get { return FVisualObject; } set { this.FVisualObject = value; } }

		public LayoutCreateItemArgs( object dataObject )
		{
			FDataObject = dataObject;
		}
	}
}
