/*
 * Shows price bars for one instrument in a panel docked on the left. The instrument comes from a
 * symbol, a dropped table item or saved settings. Symbol changes go through changeSymbol, which
 * looks up the instrument via the control point, passes the symbol to the base panel and redraws
 * the bars for the current main period. SpecialSettings saves and restores the periods, the bar
 * count and both table layouts, while Parameters carries only the symbol and the bar count. The
 * symbol returned by StringTable.GetText390 stands for no instrument throughout.
 */
namespace Trading
{
internal partial class InstrumentPanel2 : guicore.controls.panels.ApplicationPanel {
  private System.Windows.Forms.ToolStripDropDownButton firstDropDownButton;
  private System.Windows.Forms.ToolStripDropDownButton secondDropDownButton;
  private guicore.controls.element.LayoutTable barTable;
  private guicore.controls.element.LayoutTable quoteTable;
  /// <summary>
  /// mainPeriod and basePeriod together pick the bar period; both are saved in SpecialSettings and
  /// named in MenuName.
  /// </summary>
  private int mainPeriod;
  private int basePeriod;
  private bool firstFlag = true;
  private bool secondFlag;
  /// <summary>
  /// Bar count stored by both Parameters and SpecialSettings and restored from either.
  /// </summary>
  private int barCount = 1000;
  private interfaces.IDataCacheAccessProvider dataProvider;
  private core.data.Instrument currentInstrument;
  private PriceBarItem priceBarItem;
  public override System.Windows.Forms.ToolStripMenuItem[] CreateNewMenu() {
    return null;
  }
  /// <summary>
  /// Bars are shown at once for the session's default main and base period, so the panel has a
  /// period before any symbol is set.
  /// </summary>
  public InstrumentPanel2(interfaces.IDataCacheAccessControl controlPoint, bool newPanelCreated) : base(controlPoint, newPanelCreated) {
    this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
    this.dockState = Crownwood.DotNetMagic.Docking.State.DockLeft;
    this.SetVisibleTitleButtons |= 64;
    InitializeComponent();
    this.SetAutoPanelSize();
    core.data.Period period = controlPoint.Settings.DefaultPeriod;
    this.ShowBars(period.MainPeriod, period.BasePeriod);
  }
  public override string MenuName {
    get {
      // Joins the base menu name, the instrument and the readable period name with the same
      // separator text; with no instrument the name is empty.
      if (this.Instrument != null) return base.MenuName + StringTable.GetText031() + this.Instrument.ToString() + StringTable.GetText031() + core.data.Periods.GetPeriodName(this.mainPeriod, this.basePeriod);
      return "";
    }
  }
  public override Crownwood.DotNetMagic.Common.VisualStyle Style {
    get {
      return base.Style;
    }
    // Passes the style on to both tables so they match the panel; a table that is still null is
    // skipped.
    set {
      base.Style = value;
      if (this.barTable != null) this.barTable.Style = value;
      if (this.quoteTable != null) this.quoteTable.Style = value;
    }
  } 
  protected override void OnConnectToCore() {
    base.OnConnectToCore();
  }
  protected override void OnDisconnectFromCore() {
    base.OnDisconnectFromCore();
  }
  /// <summary>
  /// The instrument is cleared before the tables are disposed, and base.OnClosed runs last.
  /// </summary>
  protected override void OnClosed(System.EventArgs e) {
    this.Instrument = null;
    this.barTable.Dispose();
    this.quoteTable.Dispose();
    base.OnClosed(e);
  }
  public override string ToString() {
    return StringTable.GetText325();
  }
  public override System.ICloneable Parameters {
    get {
      QppsSettings parameters = new QppsSettings();
      if (this.Instrument != null) parameters.Symbol(this.Instrument.ToString());
      else parameters.Symbol(StringTable.GetText390());
      parameters.BarCount(this.BarCount);
      return parameters;
    }
    // Only a QppsSettings value is applied: its bar count is stored, then its symbol is loaded
    // without notifying linked panels. Any other value is ignored.
    set {
      QppsSettings param = value as QppsSettings;
      if (param != null) {
        string symbol = StringTable.GetText390();
        if (param != null) {
          symbol = param.Symbol();
          this.barCount = param.BarCount();
        }
        this.changeSymbol(symbol, false);
      }
    }
  }
  public override System.ICloneable SpecialSettings {
    get {
      LayoutSettings settings = new LayoutSettings();
      settings.MainPeriod(this.mainPeriod);
      settings.BasePeriod(this.basePeriod);
      settings.BarCount(this.barCount);
      settings.QuoteTableSettings(this.quoteTable.Settings);
      settings.BarTableSettings(this.barTable.Settings);
      return settings;
    }
    set {
      LayoutSettings settings = value as LayoutSettings;
      if (settings != null) {
        this.barCount = settings.BarCount();
        // A base period of -1 marks settings that hold only a main period. Periods.CorrectPeriod
        // adjusts that period in place and returns the offset, which is then used as the base
        // period.
        if (settings.BasePeriod() == -1) {
          int per = settings.MainPeriod();
          int offset = core.data.Periods.CorrectPeriod(ref per);
          this.ShowBars(per, offset);
        } else this.ShowBars(settings.MainPeriod(), settings.BasePeriod());
        this.quoteTable.Settings = settings.QuoteTableSettings();
        this.barTable.Settings = settings.BarTableSettings();
      }
    }
  }
  /// <summary>
  /// Takes the first table item from the dragged data and makes its instrument the panel's
  /// instrument; drops without an item or instrument change nothing.
  /// </summary>
  protected override void DragDropEvent(object sender, System.Windows.Forms.DragEventArgs e) {
    core.interfaces.DraggedArgs args = (core.interfaces.DraggedArgs)e.Data.GetData(typeof(core.interfaces.DraggedArgs));
    guicore.controls.element.ITableItem item = guicore.GuiCore.GetFirstItem(args);
    if (item != null && item.Instrument != null) {
      this.Instrument = item.Instrument;
    }
  }
  protected override void DragEnterEvent(object sender, System.Windows.Forms.DragEventArgs e) {
    // Same test as the drop: only data whose first item has an instrument gets the Copy effect,
    // otherwise the effect is left as it is.
    guicore.controls.element.ITableItem item = guicore.GuiCore.GetFirstItem((core.interfaces.DraggedArgs)e.Data.GetData(typeof(core.interfaces.DraggedArgs)));
    if (item != null && item.Instrument != null) {
      e.Effect = System.Windows.Forms.DragDropEffects.Copy;
    }
  }
  /// <summary>
  /// LayoutControl is set to null around the base call and then restored, so the base settings are
  /// read or written without it. The setter first resets FSymbol to the no-instrument symbol, then
  /// applies whatever symbol the base leaves in FSymbol.
  /// </summary>
  public override System.ICloneable Settings {
    get {
      System.Windows.Forms.Control oldControl = this.LayoutControl;
      this.LayoutControl = null;
      System.ICloneable ret = base.Settings;
      this.LayoutControl = oldControl;
      return ret;
    }
    set {
      this.FSymbol = StringTable.GetText390();
      System.Windows.Forms.Control oldControl = this.LayoutControl;
      this.LayoutControl = null;
      base.Settings = value;
      this.LayoutControl = oldControl;
      this.changeSymbol(this.FSymbol, false);
    }
  }
  public override void Localize(string locale) {
    base.Localize(locale);
    this.barTable.Localize(locale);
    this.quoteTable.Localize(locale);
  }
  public override string Symbol {
    get {
      if (this.currentInstrument == null) return "";
      return this.currentInstrument.ToString();
    }
  }
  /// <summary>
  /// After a cache finishes loading, the current symbol is looked up again so the panel takes the
  /// instrument object held by the control point; if the lookup fails, the current instrument
  /// stays.
  /// </summary>
  protected override void OnLoadCache(core.data.BaseDataCache dataCache) {
    if (dataCache.Loaded && this.Symbol != StringTable.GetText390()) {
      core.data.Instrument tmpInstrument = base.ControlPoint.GetInstrument(this.Symbol);
      if (tmpInstrument != null) this.Instrument = tmpInstrument;
    }
  }
  /// <summary>
  /// For the no-instrument symbol the instrument is cleared, and linked panels are not notified
  /// whatever notifyLinkingPanels says. An unknown symbol keeps the previous instrument but is
  /// still passed to the base and to ShowBars.
  /// </summary>
  public override void changeSymbol(string symbol, bool notifyLinkingPanels) {
    if (symbol == StringTable.GetText390()) this.Instrument = null;
    else {
      core.data.Instrument tmpInstrument = base.ControlPoint.GetInstrument(symbol);
      if (tmpInstrument != null) this.Instrument = tmpInstrument;
    }
    if (symbol == StringTable.GetText390()) base.changeSymbol(symbol, false);
    else base.changeSymbol(symbol, notifyLinkingPanels);
    this.ShowBars(symbol, this.mainPeriod);
  }
}
}
