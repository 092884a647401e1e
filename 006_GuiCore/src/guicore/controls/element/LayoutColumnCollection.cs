/*
 * Keeps a table's columns in display order in a list, plus two dictionaries that find the same
 * columns by table item index and by name. Add links each column to this collection and to the
 * parent table, appends it and registers it in both lookups. Move and MoveTo reorder only the
 * list, so lookups still work after a reorder. Left edges and total width are sums of visible
 * column widths in list order.
 */
namespace guicore.controls.element
{
    using App.Forms;
    using guicore.controls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using utils.resources;

    public class LayoutColumnCollection : IEnumerable<LayoutColumn>, IEnumerable
    {
        private LayoutTable parent;
        private Image sortAscendingImage = ((Image) ResourceConverter.GetResource(StringTable.LoadText077()));
        private Image sortDescendingImage = ((Image) ResourceConverter.GetResource(StringTable.LoadText079()));
        private Image filterImage = ((Image) ResourceConverter.GetResource(StringTable.LoadText078()));
        /// <summary>
        /// List order is the display order; Add and Move keep each column's DisplayIndex equal to
        /// its position.
        /// </summary>
        private List<LayoutColumn> columns = new List<LayoutColumn>();
        private Dictionary<int, LayoutColumn> columnsByIndex = new Dictionary<int, LayoutColumn>();
        private Dictionary<string, LayoutColumn> columnsByName = new Dictionary<string, LayoutColumn>();

        public LayoutColumnCollection(LayoutTable parent)
        {
            this.parent = parent;
        }

        public IEnumerator<LayoutColumn> GetEnumerator() => 
            this.columns.GetEnumerator();

        public void Add(LayoutColumn column)
        {
            column.Collection = this;
            column.Table = this.parent;
            // The position before appending, so the first column gets 0 and the third gets 2.
            column.DisplayIndex = this.columns.Count;
            this.columns.Add(column);
            // The indexers overwrite, so a second column with a used item index or name replaces
            // the lookup entry while both stay in the list; a null Name throws
            // ArgumentNullException.
            this.columnsByIndex[column.TableItemIndex] = column;
            this.columnsByName[column.Name] = column;
        }

        public void Add(ColumnParams colParams)
        {
            this.Add(new LayoutColumn(colParams.Name, this.columns.Count, colParams));
        }

        /// <summary>
        /// Slides the columns between the two positions one step toward fromIndex and puts the
        /// moved column at toIndex: [A,B,C,D] with Move(0,2) becomes [B,C,A,D].
        /// </summary>
        internal void Move(int fromIndex, int toIndex)
        {
            LayoutColumn column = this.columns[fromIndex];
            int index = fromIndex;
            if (fromIndex < toIndex)
            {
                while (index < toIndex)
                {
                    this.columns[index] = this.columns[index + 1];
                    index++;
                }
            }
            else if (fromIndex > toIndex)
            {
                while (index > toIndex)
                {
                    this.columns[index] = this.columns[index - 1];
                    index--;
                }
            }
            this.columns[index] = column;
            // Renumbers every DisplayIndex from the new order, even when both indices were equal
            // and nothing moved.
            for (int i = 0; i < this.columns.Count; i++)
            {
                this.columns[i].DisplayIndex = i;
            }
        }

        /// <summary>
        /// Swaps two entries, so [A,B,C] with MoveTo(0,2) gives [C,B,A]; DisplayIndex values are
        /// not touched.
        /// </summary>
        internal void MoveTo(int firstIndex, int secondIndex)
        {
            LayoutColumn column = this.columns[firstIndex];
            this.columns[firstIndex] = this.columns[secondIndex];
            this.columns[secondIndex] = column;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown item index, whereas GetColumnByName returns
        /// null.
        /// </summary>
        public LayoutColumn GetColumnByItemIndex(int itemIndex) => 
            this.columnsByIndex[itemIndex];

        public LayoutColumn GetColumnByName(string columnName)
        {
            if ((columnName != null) && this.columnsByName.ContainsKey(columnName))
            {
                return this.columnsByName[columnName];
            }
            return null;
        }

        /// <summary>
        /// Sums the widths of visible columns before list position number, hidden ones adding
        /// nothing: with widths 50, 30 (hidden) and 40, GetColX(2) is 50 and GetColX(3) is 90.
        /// </summary>
        public int GetColX(int number)
        {
            int left = 0;
            for (int i = 0; i < number; i++)
            {
                LayoutColumn column = this.columns[i];
                if (column.Visible)
                {
                    left += column.Width;
                }
            }
            return left;
        }

        public int IndexOf(LayoutColumn column) => 
            this.columns.IndexOf(column);

        public bool IsFirstColumn(LayoutColumn column) => 
            (this.columns.IndexOf(column) == 0);

        public bool IsLastColumn(LayoutColumn column) => 
            (this.columns.IndexOf(column) == (this.columns.Count - 1));

        /// <summary>
        /// True when no visible, resizable column follows in list order; the column itself is not
        /// checked, and one not in the list starts the scan at 0.
        /// </summary>
        public bool IsLastVisibleResizable(LayoutColumn column)
        {
            int num = this.columns.IndexOf(column);
            for (int i = num + 1; i < this.columns.Count; i++)
            {
                if (this.columns[i].Visible && !this.columns[i].IsFixedSize)
                {
                    return false;
                }
            }
            return true;
        }

        IEnumerator IEnumerable.GetEnumerator() => 
            this.columns.GetEnumerator();

        public int Count =>
            this.columns.Count;

        public LayoutColumn this[int index] =>
            this.columns[index];

        public LayoutTable Parent =>
            this.parent;

        public int Width =>
            this.GetColX(this.columns.Count);

        internal bool HasTotals
        {
            get
            {
                // Stops at the first column with a total; an empty collection gives false.
                foreach (LayoutColumn column in this.columns)
                {
                    if (column.TotalType != ColumnTotalType.None)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        internal Image SortAscendingImage =>
            this.sortAscendingImage;

        internal Image SortDescendingImage =>
            this.sortDescendingImage;

        internal Image FilterImage =>
            this.filterImage;
    }
}
