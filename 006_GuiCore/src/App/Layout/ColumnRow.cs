/*
 * Keeps the totals row of a layout table and, through the subclass, the header row of a group. A
 * ColumnRow makes one TotalCell for each column with ShowTotal, keyed by the column's table item
 * index. It collects the rows it totals through RefreshCellValue, FillCellValue and
 * RemoveCellValue. RecalcTotal stores a value and a count for each total column, then asks each
 * cell to update. GroupHeaderRow keeps an inner ColumnRow that owns the group's rows and totals,
 * marks rows as grouped as they come and go, and paints a header line.
 */
#region using

using System.Collections.Generic;
using System.Windows.Forms;
using interfaces;
using System.Collections;

using guicore.controls.element;
#endregion

namespace App.Layout
{
    /// <summary>
    /// Total row of the columns
    /// </summary>
    internal class ColumnRow :
        LayoutRow,
        IEnumerable<LayoutRow>
    {
        /// <summary>
        /// Columns given at construction; the indexer, GetCellStyle and RecalcTotal look columns up
        /// here, not in the current table.
        /// </summary>
        private LayoutColumnCollection FColumns;
        private int FRowIndex;
        /// <summary>
        /// Keyed by TableItemIndex, not by column position, so a cell stays tied to its data item
        /// when columns move.
        /// </summary>
        private Dictionary<int, LayoutCell> FTotalCells = new Dictionary<int, LayoutCell>();

        /// <summary>
        /// Rows whose values are totalled, in order: FillCellValue puts rows first,
        /// RefreshCellValue puts them last.
        /// </summary>
        private List<LayoutRow> FRows = new List<LayoutRow>();
        /// <summary>
        /// Written only by RecalcTotal, which also fills the count of counted values for each key;
        /// GetTotal reads the values.
        /// </summary>
        private Dictionary<int, double> FTotalValues = new Dictionary<int, double>();
        private Dictionary<int, double> FTotalCounts = new Dictionary<int, double>();
        /// <summary>
        /// Combined with Count in Visible, so setting it true cannot show a row without total
        /// cells.
        /// </summary>
        private bool FVisible = true;

        /// <summary>
        /// Constructor
        /// </summary>
        internal ColumnRow(LayoutColumnCollection columns, IDataCacheAccessControl dataCache)
            : base(null, dataCache)
        {
            FColumns = columns;
            // Only columns with ShowTotal get a cell: with item indexes 0, 2 and 5 and ShowTotal
            // on 2 and 5, cells are keyed 2 and 5 and Count is 2.
            for (int index = 0; index < FColumns.Count; index++)
            {
                LayoutColumn column = FColumns[index];
                if (column.ShowTotal)
                {
                    int itemIndex = column.TableItemIndex;
                    string totalText = column.TotalText;
                    TotalCell totalCell = new TotalCell(totalText, itemIndex);
                    
                    totalCell.Row = this;

                    // Dictionary.Add throws if two total columns share one TableItemIndex.
                    FTotalCells.Add(itemIndex, totalCell);
                }
            }
        }

        /// <summary>
        /// Table
        /// </summary>
        public override LayoutTable Table
        {
            get
            {
                return base.Table;
            }
            set
            {
                // Acts only when the table changes; assigning the same table again leaves the
                // cells as they are.
                if (!ReferenceEquals(value, FTable))
                {
                    FTable = value;
                    if (value != null)
                    {
                        LayoutColumnCollection columns = value.Columns;
                        LayoutColumn col;
                        LayoutCell cell;
                        foreach (int itemIndex in FTotalCells.Keys)
                        {
                            // Each cell is bound to the column of the new table with the same item
                            // index, so it follows that table's column order.
                            col = columns.GetColumnByItemIndex(itemIndex);
                            cell = (LayoutCell)FTotalCells[itemIndex];

                            cell.Column = col;
                            cell.Table = value;
                        }
                    }
                    else
                    {
                        // Without a table the cells keep no column or table.
                        foreach (LayoutCell totalCell in FTotalCells.Values)
                        {
                            totalCell.Column = null;
                            totalCell.Table = null;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Enumerator of total row
        /// </summary>
        public virtual IEnumerator<LayoutRow> GetEnumerator()
        {
            // Enumerates the totalled rows, not the total cells.
            return ((IEnumerator<LayoutRow>)FRows.GetEnumerator());
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator)GetEnumerator();
        }

        /// <summary>
        /// Count of items
        /// </summary>
        public override int Count
        {
            get
            {
                // Number of total cells, not of rows; RowCount gives the rows.
                return FTotalCells.Count;
            }
        }

        /// <summary>
        /// Selected
        /// </summary>
        public override bool Selected
        {
            get
            {
                // A totals row is never selected, and setting Selected does nothing.
                return false;
            }
            set
            {
                // TOTALROW CANT BE ACTIVED
            }
        }

        /// <summary>
        /// Selectable
        /// </summary>
        public override bool Selectable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Visible
        /// </summary>
        public override bool Visible
        {
            get
            {
                // Hidden when no column shows a total, whatever Visible was set to.
                return FVisible && Count > 0;
            }
            set
            {
                FVisible = value;
            }
        }

        /// <summary>
        /// Cells access
        /// </summary>
        public override LayoutCell this[int index]
        {
            get
            {
                // The index is a position in FColumns, mapped to its item index: if position 1
                // holds item 5 with a total, the cell keyed 5 is returned; columns without a total
                // give null.
                int ItemIndex = FColumns[index].TableItemIndex;
                if (FTotalCells.ContainsKey(ItemIndex))
                {
                    return FTotalCells[ItemIndex];
                }
                return null;
            }
        }


        /// <summary>
        /// Print style of a cell: the total cell, or an empty cell under a column without a total
        /// </summary>
        internal override TextLayoutCell GetCellStyle(int index)
        {
            LayoutCell cell = this[index];
            if (cell != null)
            {
                return cell.CellMetrics;
            }
            LayoutColumn column = FColumns[index];
            // Column without a total: empty text sized from the column width and the table's item
            // height, so FTable must be set here.
            return new TextLayoutCell(column.Width, FTable.ItemHeight, "", column.CellAlignment, column.CellFont, FTable.CellPaddingSize);
        }

        /// <summary>
        /// Get value
        /// </summary>
        public override string GetGroupValue(string groupKey)
        {
            // The first row is the one last inserted by FillCellValue, or the first appended when
            // none was inserted.
            if (FRows.Count > 0)
            {
                return FRows[0].GetGroupValue(groupKey);
            }
            return base.GetGroupValue(groupKey);
        }

        #region Totals

        /// <summary>
        /// Adds the row to the rows of the total
        /// </summary>
        internal virtual void RefreshCellValue(LayoutRow row, bool recalc)
        {
            // A row already held is not added twice, but recalc still runs when asked.
            if (!FRows.Contains(row))
            {
                FRows.Add(row);
            }
            if (recalc)
            {
                RecalcTotal();
            }
        }

        /// <summary>
        /// Adds the row as the first one of the rows of the total
        /// </summary>
        internal virtual void FillCellValue(LayoutRow row, bool recalc)
        {
            if (!FRows.Contains(row))
            {
                FRows.Insert(0, row);
            }
            if (recalc)
            {
                RecalcTotal();
            }
        }

        /// <summary>
        /// Takes the row out of the rows of the total
        /// </summary>
        internal virtual void RemoveCellValue(LayoutRow row, bool recalc)
        {
            // Removing a row that is not held leaves the list as it is.
            FRows.Remove(row);
            if (recalc)
            {
                RecalcTotal();
            }
        }

        /// <summary>
        /// Forgets the rows after the table was cleared
        /// </summary>
        internal void SetClearFlag(bool clear)
        {
            // Passing false does nothing; true empties the rows and recalculates, so every total
            // and count becomes 0.
            if (clear)
            {
                FRows.Clear();
                RecalcTotal();
            }
        }

        internal int RowCount
        {
            get { return FRows.Count; }
        }

        /// <summary>
        /// Sums (or averages, counts, takes the largest of) the shown rows' values of each total column
        /// </summary>
        internal virtual void RecalcTotal()
        {
            // For each total column, rows without a TableItem or not visible are skipped, as are
            // null values, and count counts the rest. Example, Average over values 2, 4, null and
            // 6: count 3, sum 12, stored value 4; Number stores 3. With count 0, Average is not
            // divided and stays 0.
            foreach (KeyValuePair<int, LayoutCell> pair in FTotalCells)
            {
                LayoutColumn column = FColumns.GetColumnByItemIndex(pair.Key);
                double value = 0;
                int count = 0;
                foreach (LayoutRow row in FRows)
                {
                    if (row.TableItem == null || !row.Visible)
                    {
                        continue;
                    }
                    object cellValue = row.TableItem.GetValue(pair.Key);
                    if (cellValue == null)
                    {
                        continue;
                    }
                    count++;
                    if (column.TotalType == ColumnTotalType.MaxValue)
                    {
                        // For the first counted value double.MinValue is passed instead of the
                        // starting 0, so that 0 takes no part in the comparison.
                        value = column.Comparer.Max(cellValue, count == 1 ? double.MinValue : value);
                    }
                    else
                    {
                        // Every type other than MaxValue sums through the column's comparer; for
                        // Number the sum is replaced by the count below.
                        value = column.Comparer.Add(cellValue, value);
                    }
                }
                if (column.TotalType == ColumnTotalType.Average && count > 0)
                {
                    value /= count;
                }
                else if (column.TotalType == ColumnTotalType.Number)
                {
                    value = count;
                }
                FTotalValues[pair.Key] = value;
                FTotalCounts[pair.Key] = count;
                // Runs after the value and count are stored, so the cell updates against the new
                // total.
                pair.Value.UpdateCell(null);
            }
        }

        /// <summary>
        /// The total of the column of the item index
        /// </summary>
        internal double GetTotal(int itemIndex)
        {
            double value;
            // An item index with no total, or before any recalculation, gives 0.
            return FTotalValues.TryGetValue(itemIndex, out value) ? value : 0;
        }

        #endregion
    }

    /// <summary>
    /// Group header row
    /// </summary>
    internal class GroupHeaderRow : ColumnRow
    {
        private string FGroupValue;
        /// <summary>
        /// Owns the group's rows and totals; the indexer, Count, enumeration and RecalcTotal of the
        /// header all go to it.
        /// </summary>
        private ColumnRow FInnerRow;
        private bool FExpanded = true;
        private bool FHeaderVisible = true;

        /// <summary>
        /// Constructor
        /// </summary>
        internal GroupHeaderRow(string groupValue, bool expanded, LayoutColumnCollection columns, IDataCacheAccessControl dataCache)
            : base(columns, dataCache)
        {
            // Built on the same columns, so the group totals line up with the table's total
            // columns.
            FInnerRow = new ColumnRow(columns, dataCache);
            FExpanded = expanded;
            FGroupValue = groupValue;
        }

        /// <summary>
        /// Table
        /// </summary>
        public override LayoutTable Table
        {
            get
            {
                return base.Table;
            }
            set
            {
                // Both the inner row and the header's own cells get bound to the new table.
                FInnerRow.Table = value;
                base.Table = value;
            }
        }

        /// <summary>
        /// Visible
        /// </summary>
        public override bool Visible
        {
            get
            {
                // A header with a null or empty group value is never shown, even when set visible.
                return FHeaderVisible && !string.IsNullOrEmpty(FGroupValue);
            }
            set
            {
                FHeaderVisible = value;
            }
        }

        /// <summary>
        /// Bypass inner elements
        /// </summary>
        public override LayoutCell this[int index]
        {
            get
            {
                return FInnerRow[index];
            }
        }
        /// <summary>
        /// Bypass inner elements
        /// </summary>
        public override IEnumerator<LayoutRow> GetEnumerator()
        {
            return FInnerRow.GetEnumerator();
        }
        /// <summary>
        /// Bypass inner elements
        /// </summary>
        public override int Count
        {
            get
            {
                return FInnerRow.Count;
            }
        }


        /// <summary>
        /// Get key
        /// </summary>
        public override string GetGroupValue(string groupKey)
        {
            // Returns the group value whatever key is asked.
            return FGroupValue;
        }

        /// <summary>
        /// The rows of the group are shown
        /// </summary>
        internal bool Expanded
        {
            get { return FExpanded; }
            set
            {
                FExpanded = value;
                if (FTable != null)
                {
                    // The table is told only while the header belongs to one; the stored flag
                    // changes either way.
                    FTable.setGroupExpanded(FGroupValue, value);
                }
            }
        }

        internal int ItemCount
        {
            // Number of rows in the group, unlike Count, which is the number of total cells.
            get { return FInnerRow.RowCount; }
        }

        internal override void RefreshCellValue(LayoutRow row, bool recalc)
        {
            // The row is marked as belonging to this header before it is handed to the inner row.
            row.GroupRow = this;
            row.IsGrouped = true;
            FInnerRow.RefreshCellValue(row, recalc);
        }

        internal override void FillCellValue(LayoutRow row, bool recalc)
        {
            row.GroupRow = this;
            row.IsGrouped = true;
            FInnerRow.FillCellValue(row, recalc);
        }

        internal override void RemoveCellValue(LayoutRow row, bool recalc)
        {
            // The marks are cleared before the inner row drops the row.
            row.GroupRow = null;
            row.IsGrouped = false;
            FInnerRow.RemoveCellValue(row, recalc);
        }

        internal override void RecalcTotal()
        {
            FInnerRow.RecalcTotal();
        }

        /// <summary>
        /// The header: the sign of the state, the group and the number of its rows
        /// </summary>
        protected override void OnPaint(System.Drawing.Graphics gr, System.Drawing.Rectangle rect, int rowIndex, bool paintBackground)
        {
            // Example: expanded group "North" with 3 rows paints "- North (3)", with a grid line
            // along the bottom pixel row of rect.
            gr.FillRectangle(FTable.HeaderBackBrush, rect);
            string text = (FExpanded ? "- " : "+ ") + FGroupValue + " (" + FInnerRow.RowCount + ")";
            TextFormats.DrawText(gr, rect, text, System.Drawing.ContentAlignment.MiddleLeft, FTable.HeaderFont, FTable.HeaderForeBrush, FTable.CellPaddingSize);
            gr.DrawLine(FTable.GridPen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
        }
    }
}
