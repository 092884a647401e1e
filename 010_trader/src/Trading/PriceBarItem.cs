/*
 * Holds one price bar as a table row: open, close, high and low prices, volume and a UTC time, for
 * the instrument of a data provider. A table reads cells by column index, through GetValue for raw
 * values and GetFormattedValue for text. Column count and layout come from a single OrderColumns
 * descriptor shared by all bars. Listeners added with addItemListener are asked to redraw the
 * whole row when UpdateItem runs. A bar's values are set only in the constructor.
 */
namespace Trading
{
internal class PriceBarItem : guicore.controls.element.ITableItem, System.IDisposable {
  private interfaces.IDataCacheAccessControl controlPoint;
  /// <summary>
  /// Static, so one descriptor serves every bar; each new bar overwrites its ControlPoint with its
  /// own.
  /// </summary>
  private static OrderColumns descriptor = new OrderColumns();
  private object tag;
  private interfaces.IDataCacheAccessProvider dataProvider;
  private core.data.Instrument instrument;
  private bool isVisible = true;
  private object reserved;
  /// <summary>
  /// One flag per descriptor column; IsUpdated reads and clears them.
  /// </summary>
  private bool[] updatedFlags;
  private double open = 0;
  private double close = 0;
  private double high = 0;
  private double low = 0;
  private int volume = 0;
  private System.DateTime time;
  private core.SessionSettings settings;
  private System.Collections.Generic.List<guicore.controls.element.IItemListener> listeners = new System.Collections.Generic.List<guicore.controls.element.IItemListener>();
  public interfaces.IDataCacheAccessControl ControlPoint {
    get { return this.controlPoint; }
  }
  public guicore.controls.element.ITableItemDescriptor TableItemDescriptor {
    get {
      return descriptor;
    }
  }
  public object Tag {
    get {
      return this.tag;
    }
    set {
      this.tag = value;
    }
  }
  /// <summary>
  /// ochl must hold at least four prices in the order open, close, high, low. For example {1.10,
  /// 1.12, 1.13, 1.09} gives open 1.10, close 1.12, high 1.13 and low 1.09. dateTime is a tick
  /// count read as UTC.
  /// </summary>
  public PriceBarItem(interfaces.IDataCacheAccessControl controlPoint, interfaces.IDataCacheAccessProvider dataProvider, double[] ochl, int volume, long dateTime) {
    this.controlPoint = controlPoint;
    descriptor.ControlPoint = controlPoint;
    this.settings = controlPoint.Settings;
    this.time = new System.DateTime(dateTime, System.DateTimeKind.Utc);
    this.dataProvider = dataProvider;
    this.instrument = dataProvider.Instrument;
    this.updatedFlags = new bool[descriptor.Columns.Count];
    this.open = ochl[0];
    this.close = ochl[1];
    this.high = ochl[2];
    this.low = ochl[3];
    this.volume = volume;
  }
  public void Dispose() {
  }
  public core.data.Account Account {
    get {
      return null;
    }
  }
  public object DataObject {
    get {
      return this;
    }
  }
  public core.data.Instrument Instrument {
    get {
      return this.instrument;
    }
  }
  public virtual bool Visible {
    get {
      return this.isVisible;
    }
    set {
      this.isVisible = value;
    }
  }
  public void SetValue(string bufferKey, object value) {
  }
  public int ColumnCount {
    get {
      return descriptor.Columns.Count;
    }
  }
  /// <summary>
  /// Reports a column's flag once and resets it, so a second call for the same column returns
  /// false. An index outside the column count throws.
  /// </summary>
  public bool IsUpdated(int index) {
    bool updated = updatedFlags[index];
    if (updated) updatedFlags[index] = false;
    return updated;
  }
  public void UpdateItem(bool fullUpdate) {
    foreach (guicore.controls.element.IItemListener listener in this.listeners) {
      listener.UpdateWholeItem(this);
    }
  }
  /// <summary>
  /// Column 0 is the instrument and 1 to 4 are open, close, high and low, formatted for the
  /// instrument. Column 5 is the volume, and 6 is the bar time in the cache's time zone, formatted
  /// with the StringTable.GetText335 pattern. Any other index gives an empty string.
  /// </summary>
  public string GetFormattedValue(int index) {
    switch (index) {
      case 0: { 
        return this.instrument.ToString();
      }
      case 1: {
        return core.data.Instrument.FormatValue(this.open, this.instrument);
      } 
      case 2: {
        return core.data.Instrument.FormatValue(this.close, this.instrument);
      } 
      case 3: {
        return core.data.Instrument.FormatValue(this.high, this.instrument);
      } 
      case 4: {
        return core.data.Instrument.FormatValue(this.low, this.instrument);
      } 
      case 5: {
        return core.data.Instrument.FormatValue(this.volume);
      }
      case 6: {
        System.DateTime localTime = core.utils.Helper.GetLocalTime(this.time, core.utils.Helper.GetTimeZone(this.instrument.DataCache));
        return string.Format(StringTable.GetText335(), localTime);
      } 
    }
    return "";
  }
  /// <summary>
  /// Same column order as GetFormattedValue but returns raw values; column 6 is a local DateTime,
  /// and unknown indexes return an empty string, not null.
  /// </summary>
  public object GetValue(int index) {
    switch (index) {
      case 0: { 
        return this.instrument.ToString();
      }
      case 1: {
        return this.open;
      }
      case 2: {
        return this.close;
      } 
      case 3: {
        return this.high;
      } 
      case 4: {
        return this.low;
      } 
      case 5: {
        return this.volume;
      }
      case 6: {
        return core.utils.Helper.GetLocalTime(this.time, core.utils.Helper.GetTimeZone(this.instrument.DataCache));
      } 
    }
    return "";
  }
  /// <summary>
  /// Every column reports Date format options, whatever the column.
  /// </summary>
  public guicore.controls.element.ViewFormatOptions Difference(int column) {
    return guicore.controls.element.ViewFormatOptions.Date;
  }
  public core.SessionSettings SessionSettings {
    get { return this.settings; }
  }
  public core.data.BaseDataCache DataCache {
    get { return this.instrument.DataCache; }
  }
  /// <summary>
  /// A listener already in the list is not added twice; removing one that is absent does nothing.
  /// </summary>
  public void addItemListener(guicore.controls.element.IItemListener listener) {
    if (!this.listeners.Contains(listener)) this.listeners.Add(listener);
  }
  public void removeItemListener(guicore.controls.element.IItemListener listener) {
    if (this.listeners.Contains(listener)) this.listeners.Remove(listener);
  }
  public string GetGroupingKey(string groupKey) {
    return null;
  }
}
}
