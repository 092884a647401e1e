/*
 * Writes table items to a spreadsheet through ExcelExporter, either once or as a live copy that
 * follows later changes. Both paths use WriteTable, which puts column captions in row 1 and one
 * row per item from row 2. Each cell is the item's formatted value at the column's TableItemIndex.
 * For the live copy, ExportToExcelOnLine keeps the connection, the columns and its own list of
 * items. UpdateItem and RemoveItem use that list's order to find sheet rows, so they depend on a
 * successful online export, and StopExportOnLine ends it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

using utils.excel;
using core;
using guicore.controls.panels;
using guicore.controls.element;
using interfaces;
using guicore.interfaces;
using utils;
using utils.settings;

namespace App.Layout
{
  [ClassConverter ("cvs", typeof (CloneableSettings))]
  class CloneableSettings: ICloneable
  {
    private ICloneable ColumnGroup  = null;
    private ICloneable ItemAttribute = null;
  
    public CloneableSettings ()
    {}
    
    /// <summary>
    /// Each member is cloned rather than shared; a null member stays null in the copy.
    /// </summary>
    public object Clone ()
    {
      CloneableSettings c = new CloneableSettings ();
      c.ColumnGroup = ColumnGroup == null ? null : (ICloneable) ColumnGroup.Clone ();
      c.ItemAttribute = ItemAttribute == null ? null : (ICloneable) ItemAttribute.Clone ();
      return c;
    }
  }
  
  class TableExporter: IDisposable
  {
    /// <summary>
    /// Created up front so StopExportOnLine can clear it before any online export. Position i in
    /// this list is sheet row i + 2.
    /// </summary>
    List<ITableItem> items = new List<ITableItem> ();
    private ExcelExporter exporter = null;
    private List<LayoutColumn> columns;
    private LayoutTable table;
    private SessionSettings settings;
    
    
    internal TableExporter (LayoutTable table)
    {
      this.table = table;
      settings = table.ControlPoint.Settings;
    }
    
    void IDisposable.Dispose() 
    {
      if (exporter != null) exporter.Dispose ();
    }

    /// <summary>
    /// Excel takes the updates of the table
    /// </summary>
    internal bool ExcelConnected
    {
      get { return exporter != null && exporter.Connected; }
    }

    /// <summary>
    /// Writes the header and the rows of the items to the sheet, once
    /// </summary>
    internal bool ExportToExcel (List<ITableItem> itemList, List<LayoutColumn> colList, string fileName, string sheetName)
    {
      // Uses its own exporter that is not kept, so a live export in progress is left alone.
      ExcelExporter excel = new ExcelExporter ();
      if (!excel.Connect (fileName, sheetName))
      {
        return false;
      }
      return WriteTable (excel, itemList, colList);
    }

    /// <summary>
    /// Writes the table to the sheet and keeps it updated with the items
    /// </summary>
    internal bool ExportToExcelOnLine (List<ITableItem> itemList, string fileName, string sheetName, List<LayoutColumn> colList)
    {
      // Any earlier live connection is closed and the tracked items are cleared before a new one
      // starts.
      StopExportOnLine ();
      exporter = new ExcelExporter ();
      if (!exporter.Connect (fileName, sheetName))
      {
        // Reset so that ExcelConnected reports false after a failed connect.
        exporter = null;
        return false;
      }
      columns = colList;
      // A copy, so later changes to the caller's list do not shift the row mapping.
      items = new List<ITableItem> (itemList);
      return WriteTable (exporter, items, columns);
    }

    internal void StopExportOnLine ()
    {
      if (exporter != null)
      {
        exporter.Disconnect ();
        exporter = null;
      }
      items.Clear ();
    }

    /// <summary>
    /// Writes the new values of an item to its row
    /// </summary>
    internal void UpdateItem (ITableItem item)
    {
      int index = items.IndexOf (item);
      // An item not yet tracked is appended. With five items tracked, it gets index 5 and is
      // written to row 7.
      if (index < 0)
      {
        items.Add (item);
        index = items.Count - 1;
      }
      exporter.PokeData (index + 2, 1, new string[][] { RowOf (item, columns) });
    }

    /// <summary>
    /// Deletes the rows of the removed items
    /// </summary>
    internal void RemoveItem (List<ITableItem> itemList)
    {
      foreach (ITableItem item in itemList)
      {
        int index = items.IndexOf (item);
        if (index >= 0)
        {
          // The sheet row is deleted together with the list entry, so both shift up alike and
          // later items keep matching rows. Items that are not tracked are skipped.
          exporter.DeleteRow (index + 2);
          items.RemoveAt (index);
        }
      }
    }

    private static string[] RowOf (ITableItem item, List<LayoutColumn> colList)
    {
      string[] row = new string[colList.Count];
      for (int i = 0; i < colList.Count; i++)
      {
        // Cells follow column order, and each value is read through the column's TableItemIndex
        // rather than its position.
        row[i] = item.GetFormattedValue (colList[i].TableItemIndex);
      }
      return row;
    }

    private static bool WriteTable (ExcelExporter excel, List<ITableItem> itemList, List<LayoutColumn> colList)
    {
      string[] header = new string[colList.Count];
      for (int i = 0; i < colList.Count; i++)
      {
        header[i] = colList[i].Text;
      }
      excel.PokeData (1, 1, new string[][] { header });
      // Formats the range from row 1, column 1 to row 1, last column.
      excel.FormatHeader (1, 1, 1, colList.Count);
      string[][] rows = new string[itemList.Count][];
      for (int i = 0; i < itemList.Count; i++)
      {
        rows[i] = RowOf (itemList[i], colList);
      }
      // All item rows go out in one block from row 2; an empty list writes only the header.
      if (rows.Length > 0)
      {
        excel.PokeData (2, 1, rows);
      }
      return true;
    }
  }

}
