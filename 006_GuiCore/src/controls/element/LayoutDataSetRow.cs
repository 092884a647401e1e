#region using

using System.Collections.Generic;
using System.Windows.Forms;
using interfaces;
using utils.parsers.table_.runTime;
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
        private LayoutColumnCollection FColumns;
        private int FRowIndex;
        private Dictionary<int, LayoutCell> FTotalCells = new Dictionary<int, LayoutCell>();

        private List<LayoutRow> FRows = new List<LayoutRow>();
        private Dictionary<int, double> FTotalValues = new Dictionary<int, double>();
        private Dictionary<int, double> FTotalCounts = new Dictionary<int, double>();
        private bool FVisible = true;

        /// <summary>
        /// Constructor
        /// </summary>
        internal ColumnRow(LayoutColumnCollection columns, IDataCacheAccessControl dataCache)
            : base(null, dataCache)
        {
            FColumns = columns;
            for (int index = 0; index < FColumns.Count; index++)
            {
                LayoutColumn column = FColumns[index];
                if (column.ShowTotal)
                {
                    int itemIndex = column.TableItemIndex;
                    string totalText = column.TotalText;
                    TotalCell totalCell = new TotalCell(totalText, itemIndex);
                    
                    totalCell.Row = this;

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
                            col = columns.GetColumnByItemIndex(itemIndex);
                            cell = (LayoutCell)FTotalCells[itemIndex];

                            cell.Column = col;
                            cell.Table = value;
                        }
                    }
                    else
                    {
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
                int ItemIndex = FColumns[index].TableItemIndex;
                if (FTotalCells.ContainsKey(ItemIndex))
                {
                    return FTotalCells[ItemIndex];
                }
                return null;
            }
        }


        /// <summary>
        /// Get value
        /// </summary>
        public override string GetGroupValue(string groupKey)
        {
            if (FRows.Count > 0)
            {
                return FRows[0].GetGroupValue(groupKey);
            }
            return base.GetGroupValue(groupKey);
        }
    }

    /// <summary>
    /// Group header row
    /// </summary>
    internal class GroupHeaderRow : ColumnRow
    {
        private string FGroupValue;
        private ColumnRow FInnerRow;
        private bool FExpanded = true;
        private bool FHeaderVisible = true;

        /// <summary>
        /// Constructor
        /// </summary>
        internal GroupHeaderRow(string groupValue, bool expanded, LayoutColumnCollection columns, IDataCacheAccessControl dataCache)
            : base(columns, dataCache)
        {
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
            return FGroupValue;
        }
    }
}
