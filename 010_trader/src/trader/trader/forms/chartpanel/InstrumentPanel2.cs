namespace Trading
{
internal partial class InstrumentPanel2 : guicore.controls.panels.ApplicationPanel {
  private System.Windows.Forms.ToolStripDropDownButton firstDropDownButton;
  private System.Windows.Forms.ToolStripDropDownButton secondDropDownButton;
  private guicore.controls.element.LayoutTable firstTable;
  private guicore.controls.element.LayoutTable secondTable;
  private int mainPeriod;
  private int basePeriod;
  private bool firstFlag = true;
  private bool secondFlag;
  private int layoutValue = 1000;
  private interfaces.IDataCacheAccessProvider dataProvider;
  private core.data.Instrument currentInstrument;
  private PriceBarItem priceBarItem;
  public override System.Windows.Forms.ToolStripMenuItem[] CreateNewMenu() {
    return null;
  }
  public InstrumentPanel2(interfaces.IDataCacheAccessControl controlPoint, bool newPanelCreated) : base(controlPoint, newPanelCreated) {
    this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
    this.dockState = Crownwood.DotNetMagic.Docking.State.DockLeft;
    this.SetVisibleTitleButtons |= 64;
    bit();
    this.SetAutoPanelSize();
    core.data.Period period = controlPoint.Settings.DefaultPeriod;
    this.ee(period.MainPeriod, period.BasePeriod);
  }
  public override string MenuName {
    get {
      if (this.bfa != null) return base.MenuName + StringTable.GetText031() + ((string)this.bfa.ToString()) + StringTable.GetText031() + core.data.Periods.GetPeriodName(this.mainPeriod, this.basePeriod);
      return "";
    }
  }
  public override Crownwood.DotNetMagic.Common.VisualStyle Style {
    get {
      return base.Style;
    }
    set {
      base.Style = value;
      if (this.firstTable != null) this.firstTable.Style = value;
      if (this.secondTable != null) this.secondTable.Style = value;
    }
  } 
  protected override void OnConnectToCore() {
    base.OnConnectToCore();
  }
  protected override void OnDisconnectFromCore() {
    base.OnDisconnectFromCore();
  }
  protected override void OnClosed(System.EventArgs e) {
    this.bfa = (core.data.Instrument)null;
    this.firstTable.Dispose();
    this.secondTable.Dispose();
    base.OnClosed(e);
  }
  public override string ToString() {
    return StringTable.GetText325();
  }
  public override System.ICloneable Parameters {
    get {
      QppsSettings parameters = new QppsSettings();
      if (this.bfa != null) parameters.Symbol(this.bfa.ToString());
      else parameters.Symbol(StringTable.GetText390());
      parameters.BarCount(this.bez);
      return parameters;
    }
    set {
      QppsSettings param = value as QppsSettings;
      if (param != null) {
        string symbol = StringTable.GetText390();
        if (param != null) {
          symbol = param.Symbol();
          this.layoutValue = param.BarCount();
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
      settings.BarCount(this.layoutValue);
      settings.QuoteTableSettings(this.secondTable.Settings);
      settings.BarTableSettings(this.firstTable.Settings);
      return settings;
    }
    set {
      LayoutSettings settings = value as LayoutSettings;
      if (settings != null) {
        this.layoutValue = settings.BarCount();
        if (settings.BasePeriod() == -1) {
          int per = settings.MainPeriod();
          int offset = core.data.Periods.CorrectPeriod(ref per);
          this.ee(per, offset);
        } else this.ee(settings.MainPeriod(), settings.BasePeriod());
        this.secondTable.Settings = settings.QuoteTableSettings();
        this.firstTable.Settings = settings.BarTableSettings();
      }
    }
  }
  protected override void DragDropEvent(object sender, System.Windows.Forms.DragEventArgs e) {
    core.interfaces.DraggedArgs args = (core.interfaces.DraggedArgs)e.Data.GetData(typeof(core.interfaces.DraggedArgs));
    guicore.controls.element.ITableItem item = guicore.GuiCore.GetFirstItem(args);
    if (item != null && item.Instrument != null) {
      this.bfa = item.Instrument;
    }
  }
  protected override void DragEnterEvent(object sender, System.Windows.Forms.DragEventArgs e) {
    guicore.controls.element.ITableItem item = guicore.GuiCore.GetFirstItem((core.interfaces.DraggedArgs)e.Data.GetData(typeof(core.interfaces.DraggedArgs)));
    if (item != null && item.Instrument != null) {
      e.Effect = System.Windows.Forms.DragDropEffects.Copy;
    }
  }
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
    this.firstTable.Localize(locale);
    this.secondTable.Localize(locale);
  }
  public override string Symbol {
    get {
      if (this.currentInstrument == null) return "";
      return this.currentInstrument.ToString();
    }
  }
  protected override void OnLoadCache(core.data.BaseDataCache dataCache) {
    if (dataCache.Loaded && this.Symbol != StringTable.GetText390()) {
      core.data.Instrument tmpInstrument = base.ControlPoint.GetInstrument(this.Symbol);
      if (tmpInstrument != null) this.bfa = tmpInstrument;
    }
  }
  public override void changeSymbol(string symbol, bool notifyLinkingPanels) {
    if (symbol == StringTable.GetText390()) this.bfa = null;
    else {
      core.data.Instrument tmpInstrument = base.ControlPoint.GetInstrument(symbol);
      if (tmpInstrument != null) this.bfa = tmpInstrument;
    }
    if (symbol == StringTable.GetText390()) base.changeSymbol(symbol, false);
    else base.changeSymbol(symbol, notifyLinkingPanels);
    this.ee(symbol, this.mainPeriod);
  }
}
}
