namespace App.Layout
{
    using guicore.controls.element;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    internal partial class FilterContextMenu
    {
        /// <summary>
        /// Shows the column and its "contains" / "does not contain" filters
        /// </summary>
        protected override void OnOpening(CancelEventArgs e)
        {
            LayoutColumn column = Column;
            if (column != null)
            {
                Items[0].Text = column.Text;
                string contains = "";
                string notContains = "";
                foreach (LayoutFilterComparer filter in Table.GetColumnFilters(column))
                {
                    if (filter.Operation == CompareRules.PRESENT)
                        contains = filter.What;
                    else if (filter.Operation == CompareRules.NOTPRESENT)
                        notContains = filter.What;
                }
                this.firstTextBox.TextChanged -= new EventHandler(this.textBox_TextChanged);
                this.secondTextBox.TextChanged -= new EventHandler(this.textBox_TextChanged);
                this.firstTextBox.Text = contains;
                this.secondTextBox.Text = notContains;
                this.firstTextBox.TextChanged += new EventHandler(this.textBox_TextChanged);
                this.secondTextBox.TextChanged += new EventHandler(this.textBox_TextChanged);
            }
            base.OnOpening(e);
        }

        /// <summary>
        /// Enter closes the menu, Tab moves to the other text box
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                Close();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Tab)
            {
                SwapFilterMenuFocuses(this.firstTextBox, this.secondTextBox);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The typed texts filter the column at once
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            LayoutColumn column = Column;
            if (column == null)
            {
                return;
            }
            List<LayoutFilterComparer> filters = new List<LayoutFilterComparer>();
            if (this.firstTextBox.Text.Length > 0)
                filters.Add(new LayoutFilterComparer(column, CompareRules.PRESENT, this.firstTextBox.Text));
            if (this.secondTextBox.Text.Length > 0)
                filters.Add(new LayoutFilterComparer(column, CompareRules.NOTPRESENT, this.secondTextBox.Text));
            Table.SetColumnFilters(column, filters);
        }

        /// <summary>
        /// Sort ascending by the column
        /// </summary>
        private void sortAscendingItem_Click(object sender, EventArgs e)
        {
            SortBy(SortOrder.Ascending);
        }

        /// <summary>
        /// Sort descending by the column
        /// </summary>
        private void sortDescendingItem_Click(object sender, EventArgs e)
        {
            SortBy(SortOrder.Descending);
        }

        private void SortBy(SortOrder order)
        {
            LayoutColumn column = Column;
            if (column != null && Table.EnableSorting && column.IsSortable)
            {
                foreach (LayoutColumn other in Table.Columns)
                {
                    other.SortOrder = SortOrder.None;
                }
                column.SortOrder = order;
                column.CompareOrder = 1;
                Table.SortItems();
            }
        }

        /// <summary>
        /// Hide the column
        /// </summary>
        private void hideColumnItem_Click(object sender, EventArgs e)
        {
            LayoutColumn column = Column;
            if (column != null)
            {
                column.Visible = false;
                if (Table.AutoShrink)
                {
                    Table.AlignColumnsWidth(null);
                }
                Table.DoInvalidate();
            }
        }

        /// <summary>
        /// The column's filter was removed: empty the text boxes
        /// </summary>
        private void removeFilterItem_Click(object sender, EventArgs e)
        {
            this.firstTextBox.TextChanged -= new EventHandler(this.textBox_TextChanged);
            this.secondTextBox.TextChanged -= new EventHandler(this.textBox_TextChanged);
            this.firstTextBox.Text = "";
            this.secondTextBox.Text = "";
            this.firstTextBox.TextChanged += new EventHandler(this.textBox_TextChanged);
            this.secondTextBox.TextChanged += new EventHandler(this.textBox_TextChanged);
        }
    }

    /// <summary>
    /// Filter commands of the column menus: the menu of the clicked item knows its table and column
    /// </summary>
    internal static class FilterCommands
    {
        private static LayoutTableContextMenu MenuOf(object sender)
        {
            ToolStripItem item = sender as ToolStripItem;
            return item != null ? item.Owner as LayoutTableContextMenu : null;
        }

        /// <summary>
        /// Removes the filters of the menu's column
        /// </summary>
        internal static void RemoveFilter(object sender, EventArgs e)
        {
            LayoutTableContextMenu menu = MenuOf(sender);
            if (menu != null && menu.Column != null)
            {
                menu.Table.SetColumnFilters(menu.Column, new List<LayoutFilterComparer>());
            }
        }

        /// <summary>
        /// Opens the filter settings of the menu's table
        /// </summary>
        internal static void ShowFilter(object sender, EventArgs e)
        {
            LayoutTableContextMenu menu = MenuOf(sender);
            if (menu != null)
            {
                menu.Table.ShowFilter(sender, e);
            }
        }
    }
}
