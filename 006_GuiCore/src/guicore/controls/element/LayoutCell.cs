/*
 * Cells of a drawn output table: each cell keeps a table item and an item index, caches that
 * item's formatted text, and measures and paints itself with its column's font, brushes and
 * alignment plus the table's padding, selection and grid settings. PaintContent fixes the drawing
 * order, and UpdateCell refreshes the cached text from the item, feeding changed text into the
 * column's bounded dictionary of recent values. Subclasses change only painting: bar cells may
 * draw a bar instead of text, and colored cells tint the background by the item's difference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Layout;
using core.data;
using utils;

namespace guicore.controls.element
{
    /// <summary>
    /// Cell of the output table 
    /// </summary>
    public class LayoutCell : LayoutCellBase
    {
        private LayoutRow FRow;
        /// <summary>
        /// The column must be set before measuring, painting or reading CellMetrics, since those
        /// use it without a null check.
        /// </summary>
        private LayoutColumn FColumn;
        private ITableItem FTableItem;
        private int FItemIndex;
        private bool FSelected;
        /// <summary>
        /// Cells start active; nothing here reads this flag.
        /// </summary>
        private bool FActive = true;
        private Control FHostControl;
        private int FSortKey;
        /// <summary>
        /// Cached display text; it stays null when the cell is built without an item, until
        /// UpdateCell or the setter fills it.
        /// </summary>
        protected string FFormattedValue;

        /// <summary>
        /// Return row that owns cell
        /// </summary>
        public LayoutRow Row
        {
            get { return FRow; }
            set { FRow = value; }
        }

        /// <summary>
        /// Return column that owns cell
        /// </summary>
        public LayoutColumn Column
        {
            get { return FColumn; }
            set { FColumn = value; }
        }

        /// <summary>
        /// Return item which this cell corresponds with
        /// </summary>
        public ITableItem TableItem
        {
            get { return FTableItem; }
            internal set { FTableItem = value; }
        }

        /// <summary>
        /// Return index of the item value which this cell corresponds with
        /// </summary>
        public virtual int ItemIndex
        {
            get { return FItemIndex; }
        }

        /// <summary>
        /// A null item is allowed; the text is then left unset and UpdateCell() later returns
        /// false.
        /// </summary>
        public LayoutCell(ITableItem tableItem, int itemIndex)
        {
            FTableItem = tableItem;
            FItemIndex = itemIndex;

            if (tableItem != null)
            {
                FFormattedValue = tableItem.GetFormattedValue(itemIndex);
            }
        }

        public virtual bool Selected
        {
            get { return FSelected; }
            set { FSelected = value; }
        }

        public bool Active
        {
            get { return FActive; }
            set { FActive = value; }
        }

        internal Control HostControl
        {
            get { return FHostControl; }
            set { FHostControl = value; }
        }

        /// <summary>
        /// Width and height come from the same text, alignment, font and padding, so both must be
        /// measured with the same Graphics for consistent sizes.
        /// </summary>
        internal override int MeasureWidth(Graphics g)
        {
            return TextFormats.GetTextSize(g, FormattedValue, 
                FColumn.CellAlignment, FColumn.CellFont, FTable.CellPaddingSize).Width;
        }

        internal override int MeasureHeight(Graphics g)
        {
            return TextFormats.GetTextSize(g, FormattedValue,
                FColumn.CellAlignment, FColumn.CellFont, FTable.CellPaddingSize).Height ;
        }

        /// <summary>
        /// Order matters: the background fills the whole rect, selection covers it, text goes on
        /// top, and the border is drawn last so nothing hides the grid line.
        /// </summary>
        internal override void PaintContent(Graphics gr, Rectangle rect, int rowIndex)
        {
            OnPaintBackgrownd(gr, rect, rowIndex);

            if (FTable.EnableSelecting && Selected)
            {
                OnPaintSelection(gr, rect);
            }
            OnPaintForeground(gr, rect);
            if (FTable.ShowGrid)
            {
                OnPaintBorder(gr, rect);
            }
        }

        /// <summary>
        /// Painting the background of the cell
        /// </summary>
        protected override void OnPaintBackgrownd(Graphics gr, Rectangle rect, int rowIndex)
        {
            // Odd rows get the alternate brush: rows 0 and 2 use the back brush, rows 1 and 3 the
            // alternate; a negative odd index fails the first test and also gets the back brush.
            if (rowIndex > 0 && rowIndex % 2 != 0)
            {
                gr.FillRectangle(FColumn.CellAltBrush, rect);
            }
            else
            {
                gr.FillRectangle(FColumn.CellBackBrush, rect);
            }
        }
        /// <summary>
        /// Drawing foreground of cell
        /// </summary>
        protected override void OnPaintForeground(Graphics gr, Rectangle rect)
        {
            ContentAlignment align = FColumn.CellAlignment;
            Font font = FColumn.CellFont;
            int paddingSize = FTable.CellPaddingSize;
            Brush brush = FColumn.CellForeBrush;
            TextFormats.DrawText(gr, rect, FFormattedValue, align, font, brush, paddingSize);
        }

        protected override void OnPaintSelection(Graphics gr, Rectangle rect)
        {
            gr.FillRectangle(FTable.SelectionBrush, rect);
        }

        /// <summary>
        /// Drawing the grid line around the cell
        /// </summary>
        protected override void OnPaintBorder(Graphics gr, Rectangle rect)
        {
            // One pixel is taken off width and height because a 1-pixel pen outline of width w
            // covers w+1 pixels; for a 50-pixel rect it stays inside x..x+49.
            gr.DrawRectangle(FTable.GridPen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
        }

        internal override TextLayoutCell CellMetrics
        {
            get
            {
                // Built fresh on each call from the column width and the table's fixed item
                // height, not from a measured text size.
                return new TextLayoutCell(Column.Width, FTable.ItemHeight, FFormattedValue, 
                  Column.CellAlignment, Column.CellFont, FTable.CellPaddingSize);
            }
        }

        internal int SortKey
        {
            get { return FSortKey; }
            set { FSortKey = value; }
        }

        /// <summary>
        /// Updating hashed list of values
        /// </summary>
        public virtual void UpdateDictionary()
        {
            if (FColumn != null)
            {
                HashedQueue dic = FColumn.Dictionary;
                // Null or empty text is never added, but the size check below still runs.
                if (!string.IsNullOrEmpty(FFormattedValue))
                {
                    dic.EnqueueUnique(FFormattedValue);
                }
                // Only one entry is dequeued per call, so a dictionary at 100 that gains a value
                // goes to 101 and back to 100.
                if (dic.Count > 100)
                {
                    dic.Dequeue();
                }
            }
        }

        public string FormattedValue
        {
            get { return FFormattedValue; }
            set { FFormattedValue = value; }
        }

        public virtual bool UpdateCell()
        {
            ITableItem tableItem = TableItem;
            if (tableItem != null)
            {
                // Re-reads the item's text at ItemIndex; with no item the cached text is left as
                // is and false is returned.
                return UpdateCell(tableItem.GetFormattedValue(ItemIndex));
            }
            return false;
        }

        public virtual bool UpdateCell(string formattedValue)
        {
            // String inequality compares contents, so the result is true only when the shown text
            // really changed, and only then is the dictionary updated.
            if (FFormattedValue != formattedValue)
            {
                // update the value of the cell
                FFormattedValue = formattedValue;

                // update dictionary
                UpdateDictionary();
                return true;
            }
            return false;
        }
    }

    public partial class LayoutCellBar : LayoutCell
    {
        public LayoutCellBar(ITableItem tableItem, int itemIndex)
            : base(tableItem, itemIndex) { }

        protected virtual double GetCellValue()
        {
            ITableItem tableItem = TableItem;
            if (tableItem != null)
            {
                object value = tableItem.GetValue(ItemIndex);
                if (value != null)
                {
                    return Convert.ToDouble(value);
                }
            }
            return double.NaN;
        }

        protected override void OnPaintForeground(Graphics gr, Rectangle rect)
        {
            // The bar replaces the text only when bars are on and OnPaintBarForeGround returns
            // true; otherwise the plain text is drawn.
            if (FTable.ShowBars)
            {
                if (OnPaintBarForeGround(gr, rect))
                {
                    return;
                }
            }
            base.OnPaintForeground(gr, rect);
        }

    }

    /// <summary>
    /// Adds nothing but a constructor, so it paints exactly like a bar cell.
    /// </summary>
    public class LayoutCellAmount : LayoutCellBar
    {
        public LayoutCellAmount(ITableItem tableItem, int itemIndex)
            : base(tableItem, itemIndex) { }

    }

    public class LayoutCellColored : LayoutCell
    {
        public LayoutCellColored(ITableItem tableItem, int itemIndex)
            : base(tableItem, itemIndex) { }

        ///<summary>
        /// Drawing background with coloring of the difference
        /// </summary>
        protected override void OnPaintBackgrownd(Graphics gr, Rectangle rect, int rowIndex)
        {
            // The normal striped fill comes first, so the difference tint is painted over it, and
            // only when coloring is on and an item exists.
            base.OnPaintBackgrownd(gr, rect, rowIndex);

            ITableItem tableItem = TableItem;
            if (tableItem != null && FTable.ShowColoring)
            {
                TextFormats.PaintChangeBackground(gr, rect, tableItem.Difference(ItemIndex), FTable);
            }
        }
    }
}
