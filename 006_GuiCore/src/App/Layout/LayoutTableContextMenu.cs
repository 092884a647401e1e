/*
 * Base context menu for a layout table: it keeps the table it belongs to and reads the column it
 * was opened for from its Tag. Each time it opens, every item whose Tag is a string has its text
 * looked up as a resource key, and closing repaints the table together with its children.
 */
using System.ComponentModel;
using System.Windows.Forms;
using utils;
using core.data;
using guicore.controls;
using guicore.controls.element;
using controls.element;

namespace App.Layout
{
  /// <summary>
  /// Контекстное меню таблицы
  /// </summary>
  class LayoutTableContextMenu: MultyClickContextMenuStrip
  {
    private LayoutTable FTable;

    internal LayoutTableContextMenu(LayoutTable table)
    {
      FTable = table;
    }

    /// <summary>
    /// Table of the menu
    /// </summary>
    internal LayoutTable Table
    {
      get { return FTable; }
    }

    /// <summary>
    /// Column the menu was opened for
    /// </summary>
    internal LayoutColumn Column
    {
      get { return Tag as LayoutColumn; }
    }

    #region MultyClickContextMenuStrip members
    protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
    {
      if (FTable != null)
      {
        FTable.Invalidate(true);
      }
      base.OnClosed(e);
    }

    protected override void OnOpening(CancelEventArgs e)
    {
      foreach(ToolStripItem item in Items)
      {
        ToolStripMenuItem munItem = item as ToolStripMenuItem;
        // Items tagged with a column or another object are left with the text they were given when
        // they were built.
        if (munItem != null && munItem.Tag != null && munItem.Tag is string)
        {
          munItem.Text = utils.resources.ResourceConverter.GetString((string)munItem.Tag);
        }
      }
      base.OnOpening(e);
    }
    #endregion

    /// <summary>
    /// Передвижник фокуса
    /// </summary>
    protected void SwapFilterMenuFocuses(ToolStripTextBox ts1, ToolStripTextBox ts2)
    {
      // Focus moves to the second box only when the first has it; in every other case, including
      // when neither box is focused, it goes to the first box, with its text selected.
      if (ts1.Focused)
      {
        ts2.Focus();
        ts2.SelectAll();
      }
      else
      {
        ts1.Focus();
        ts1.SelectAll();
      }
    }
  }
}
