/*
 * Fills a table context menu with a no-sort item, a separator and one item per column of Columns2,
 * all sharing ContextClickHandler.
 */
using System;
using System.Windows.Forms;
using utils;
using core.data;
using guicore.controls;
using guicore.controls.element;
using controls.element;

namespace App.Layout
{
  partial class ColumnSelectMenu: LayoutTableContextMenu
  {
    internal ColumnSelectMenu(LayoutTable table):base(table)
    {
      ToolStripMenuItem toolItem = new ToolStripMenuItem();
      // The tag is a resource key, not text; the base menu turns it into localized text each time
      // the menu opens.
      toolItem.Tag = "StrCommon_SortNone";
      toolItem.Click += new EventHandler(ContextClickHandler);
      Items.Add(toolItem);
      Items.Add(new ToolStripSeparator());

      foreach (LayoutColumn item in Columns2.Columns)
      {
        toolItem = new ToolStripMenuItem();
        toolItem.Tag = item;
        toolItem.Text = item.Text;
        toolItem.Click += new EventHandler(ContextClickHandler);
        Items.Add(toolItem);
      }
    }
  }
}
