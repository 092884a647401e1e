using System;
using System.Drawing;
using System.Windows.Forms;

using App.Layout;

namespace guicore.controls.element
{
	public partial class LayoutColumn
	{
		/// <summary>
		/// Draws the header cell: background, caption, sorting and filter marks, border
		/// </summary>
		internal override void PaintContent( Graphics gr, Rectangle rect, int rowIndex )
		{
			OnPaintBackgrownd( gr, rect, rowIndex );
			OnPaintForeground( gr, rect );
			int padding = FTable.CellPaddingSize;
			Image sortImage = null;
			if( FSortOrder == SortOrder.Ascending )
				sortImage = FCollection.SortAscendingImage;
			else if( FSortOrder == SortOrder.Descending )
				sortImage = FCollection.SortDescendingImage;
			if( sortImage != null )
			{
				Rectangle bounds = GetImageBounds( rect, sortImage, padding );
				gr.DrawImage( sortImage, bounds );
				padding += bounds.Width + 1;
			}
			if( FIsFilteredBy && FCollection.FilterImage != null )
			{
				gr.DrawImage( FCollection.FilterImage, GetImageBounds( rect, FCollection.FilterImage, padding ) );
			}
			OnPaintBorder( gr, rect );
		}

		protected override void OnPaintBorder( Graphics gr, Rectangle rect )
		{
			gr.DrawRectangle( FTable.GridPen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
		}

		private ICloneable CreateSettings()
		{
			LayoutColumnSettings settings = new LayoutColumnSettings();
			settings.ColumnCollection = FCollection;
			settings.ColIndex = FTableItemIndex;
			settings.FieldName = FName;
			settings.ColumnWidth = FWidth;
			settings.DisplayIndex = FDisplayIndex + 1;
			settings.SortDirection = (int)FSortOrder;
			settings.CompareOrder = FCompareOrder;
			settings.Checked = Visible;
			settings.CellAlignment = (int)FCellAlignment;
			settings.CellFont = FCellFont;
			settings.CellBackColor = FCellBackColor;
			settings.CellForeColor = FCellForeColor;
			settings.HeaderFont = FHeaderFont;
			settings.HeaderAlignment = (int)FHeaderAlignment;
			settings.HeaderBackColor = FHeaderBackColor;
			settings.HeaderForeColor = FHeaderForeColor;
			settings.TotalFont = FTotalFont;
			settings.TotalAlignment = (int)FTotalAlignment;
			settings.TotalForeColor = FTotalForeColor;
			settings.TotalBackColor = FTotalBackColor;
			return settings;
		}
	}
}
