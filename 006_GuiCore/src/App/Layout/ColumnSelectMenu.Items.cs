using System;
using System.Windows.Forms;
using guicore.controls.element;

namespace App.Layout
{
  partial class ColumnSelectMenu
  {
    /// <summary>
    /// Table whose columns the menu shows
    /// </summary>
    private LayoutTable Columns2
    {
      get { return Table; }
    }

    /// <summary>
    /// Shows the menu with the visible columns checked
    /// </summary>
    internal void ShowColumnVisibleMenu(LayoutColumn activeColumn, Control control)
    {
      foreach (ToolStripItem item in Items)
      {
        ToolStripMenuItem menuItem = item as ToolStripMenuItem;
        LayoutColumn column = item.Tag as LayoutColumn;
        if (menuItem != null && column != null)
        {
          menuItem.Text = column.Text;
          menuItem.Checked = column.Visible;
          menuItem.Enabled = !column.Hidden;
          menuItem.Font = column == activeColumn ? new System.Drawing.Font(menuItem.Font, System.Drawing.FontStyle.Bold) : null;
        }
      }
      Control owner = control ?? Columns2;
      Show(owner, owner.PointToClient(Cursor.Position));
    }

    /// <summary>
    /// A column item shows or hides its column; the first item takes the sorting off
    /// </summary>
    private void ContextClickHandler(object sender, EventArgs e)
    {
      ToolStripItem item = (ToolStripItem)sender;
      LayoutColumn column = item.Tag as LayoutColumn;
      if (column != null)
      {
        column.Visible = !column.Visible;
        ((ToolStripMenuItem)item).Checked = column.Visible;
        if (Columns2.AutoShrink)
        {
          Columns2.AlignColumnsWidth(null);
        }
      }
      else
      {
        foreach (LayoutColumn each in Columns2.Columns)
        {
          each.SortOrder = SortOrder.None;
        }
        Columns2.SortItems();
      }
      Columns2.DoInvalidate();
    }
  }
}
