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
  }

}
