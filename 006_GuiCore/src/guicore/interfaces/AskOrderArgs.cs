/*
 * Event-argument classes built on ParamEventArgs, each carrying the data for one request: a table
 * item with a callback, an instrument with period and count for quote history, or an order type,
 * instrument and account. Only TableItemArgs forwards a callback to the base; the other two pass
 * null. OpenQuoteHistoryArgs is fixed at construction, while AskOrderArgs exposes setters so it is
 * filled in after creation.
 */
using System;
using core;
using core.data;
using interfaces;
using App.Forms;

namespace guicore.interfaces
{
  public class TableItemArgs : ParamEventArgs
  {
    guicore.controls.element.ITableItem tableItem;
    
    public guicore.controls.element.ITableItem TableItem
    {
      get
      {
        return tableItem;
      }
    }
    
    /// <summary>
    /// The callback goes to the base class; the table item is kept only for reading.
    /// </summary>
    public TableItemArgs (guicore.controls.element.ITableItem tableItem, EventHandler callBack): base (callBack)
    {
      this.tableItem = tableItem;
    }
  }

  public class OpenQuoteHistoryArgs: ParamEventArgs
  {
    Instrument instrument;
    
    public Instrument Instrument
    {
      get
      {
        return instrument;
      }
    }
    
    public string Symbol
    {
      get
      {
        // With no instrument set, a string-table text is returned instead of calling ToString on
        // null.
        if (instrument == null) return StringTable.LoadText264();
				return instrument.ToString();
      }
    }

    int period;
    
    public int Period
    {
      get
      {
        return period;
      }
    }
    
    int count;
    
    public int Count
    {
      get
      {
        return count;
      }
    }
    
    public OpenQuoteHistoryArgs (Instrument instrument, int period, int count):
      base (null)
    {
      this.instrument = instrument;
      this.period = period;
      this.count = count;

    }
  }
  
  public class AskOrderArgs: ParamEventArgs
  {
    /// <summary>
    /// Starts at 10031 unless overwritten through OrderType.
    /// </summary>
    int orderType = 10031;
    
    public int OrderType
    {
      get
      {
        return orderType;
      }
      set
      {
        orderType = value;
      }
    }

    Instrument instrument;
    
    public Instrument Instrument
    {
      get
      {
        return instrument;
      }
      set
      {
        instrument = value;
      }
    }
    
    Account account;
    
    public Account Account
    {
      get
      {
        return account;
      }
      set
      {
        account = value;
      }
    }
    
    /// <summary>
    /// Instrument and account start null, so they must be assigned through their setters before
    /// use.
    /// </summary>
    public AskOrderArgs (): base (null)
    {}
  }
}
