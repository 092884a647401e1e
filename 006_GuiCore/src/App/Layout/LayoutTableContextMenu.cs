using System.ComponentModel;
using System.Windows.Forms;
using utils;
using core.data;
using core.filter;
using guicore.controls;
using guicore.controls.element;
using controls.element;
using layout1;
using guicore.cache;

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
