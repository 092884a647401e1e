namespace Trading
{
internal partial class InstrumentPanel2 {
  private static readonly int[] BarCounts = { 100, 200, 500, 1000 };
  private delegate void RefreshHandler();

  /// <summary>
  /// The instrument of the panel: its bars and its quotes are shown
  /// </summary>
  private core.data.Instrument Instrument {
    get {
      return this.currentInstrument;
    }
    set {
      if (this.currentInstrument == value) return;
      if (this.currentInstrument != null) this.currentInstrument.NewQuoteSecondary -= new System.EventHandler(this.OnNewQuote);
      this.currentInstrument = value;
      if (this.quoteTable != null) this.quoteTable.Clear();
      if (this.currentInstrument != null) this.currentInstrument.NewQuoteSecondary += new System.EventHandler(this.OnNewQuote);
      if (this.barTable != null) this.ShowBars(this.mainPeriod, this.basePeriod);
    }
  }

  /// <summary>
  /// Number of the bars and quotes shown
  /// </summary>
  private int BarCount {
    get {
      return this.barCount;
    }
  }

  /// <summary>
  /// Creates the tables (bars above, quotes below) and the title buttons (period, number of bars)
  /// </summary>
  private void InitializeComponent() {
    this.barTable = new guicore.controls.element.LayoutTable(new OrderColumns(), base.ControlPoint);
    this.barTable.AutoShrink = true;
    this.barTable.AddToEnd = false;
    this.barTable.Dock = System.Windows.Forms.DockStyle.Fill;
    this.barTable.OnCreateItemRequestEvent += new System.EventHandler<guicore.controls.element.LayoutCreateItemArgs>(this.OnCreateRow);
    this.quoteTable = new guicore.controls.element.LayoutTable(new QuoteItemDescriptor(), base.ControlPoint);
    this.quoteTable.AutoShrink = true;
    this.quoteTable.AddToEnd = false;
    this.quoteTable.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.quoteTable.Height = 120;
    this.quoteTable.OnCreateItemRequestEvent += new System.EventHandler<guicore.controls.element.LayoutCreateItemArgs>(this.OnCreateRow);
    this.Controls.Add(this.quoteTable);
    this.LayoutControl = this.barTable;

    this.firstDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
    this.firstDropDownButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
    this.firstDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
    this.firstDropDownButton.DropDownItems.AddRange(guicore.GuiCore.CreateMultilevelPeriodsMenu(base.ControlPoint, new System.EventHandler(this.OnPeriodClick)).ToArray());
    this.firstDropDownButton.DropDownOpening += new System.EventHandler(this.OnPeriodMenuOpening);
    this.titleToolStrip.Items.Insert(this.titleToolStrip.Items.Count, this.firstDropDownButton);

    this.secondDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
    this.secondDropDownButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
    this.secondDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
    foreach (int count in BarCounts) {
      System.Windows.Forms.ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem(count.ToString());
      item.Tag = count;
      item.Click += new System.EventHandler(this.OnCountClick);
      this.secondDropDownButton.DropDownItems.Add(item);
    }
    this.titleToolStrip.Items.Insert(this.titleToolStrip.Items.Count, this.secondDropDownButton);
  }

  private void OnCreateRow(object sender, guicore.controls.element.LayoutCreateItemArgs e) {
    guicore.controls.element.ITableItem item = (guicore.controls.element.ITableItem)e.DataObject;
    guicore.controls.element.LayoutRow row = new guicore.controls.element.LayoutRow(item, base.ControlPoint);
    guicore.controls.element.LayoutColumnCollection columns = ((guicore.controls.element.LayoutTable)sender).Columns;
    for (int i = 0; i < columns.Count; i++) {
      int index = columns[i].TableItemIndex;
      if (index >= 1 && index <= 4) row.Add(new guicore.controls.element.LayoutCellPrice(item, index));
      else row.Add(new guicore.controls.element.LayoutCell(item, index));
    }
    e.VisualObject = row;
  }

  /// <summary>
  /// Shows the bars of the period of the panel's instrument
  /// </summary>
  private void ShowBars(int period, int basePeriod) {
    if (this.dataProvider != null) this.dataProvider.NextBar -= new System.EventHandler(this.OnNextBar);
    this.mainPeriod = period;
    this.basePeriod = basePeriod;
    this.dataProvider = this.currentInstrument != null ? this.currentInstrument.GetLevel1Item(period, basePeriod) : null;
    if (this.firstDropDownButton != null) this.firstDropDownButton.Text = core.data.Periods.GetPeriodName(this.mainPeriod, this.basePeriod);
    if (this.secondDropDownButton != null) this.secondDropDownButton.Text = this.barCount.ToString();
    if (this.dataProvider == null) {
      this.barTable.Clear();
      return;
    }
    this.dataProvider.NextBar += new System.EventHandler(this.OnNextBar);
    if (this.dataProvider.DataReady) this.FillBars();
    else this.dataProvider.LoadData(System.DateTime.UtcNow, this.barCount, false, new System.EventHandler(this.OnLoadingAccomplished));
  }

  /// <summary>
  /// Shows the bars of a symbol (an empty symbol clears the panel)
  /// </summary>
  private void ShowBars(string symbol, int period) {
    core.data.Instrument instrument = string.IsNullOrEmpty(symbol) ? null : base.ControlPoint.GetInstrument(symbol);
    this.mainPeriod = period;
    if (instrument != this.currentInstrument) this.Instrument = instrument;
    else this.ShowBars(period, this.basePeriod);
  }

  private void OnLoadingAccomplished(object sender, System.EventArgs e) {
    this.RefreshBars();
  }

  private void OnNextBar(object sender, System.EventArgs e) {
    this.RefreshBars();
  }

  private void RefreshBars() {
    if (this.IsDisposed) return;
    if (this.InvokeRequired) {
      this.BeginInvoke(new RefreshHandler(this.FillBars));
      return;
    }
    this.FillBars();
  }

  /// <summary>
  /// Puts the last bars of the data provider in the bar table
  /// </summary>
  private void FillBars() {
    interfaces.IDataCacheAccessProvider provider = this.dataProvider;
    this.barTable.Clear();
    if (provider == null) return;
    System.Collections.Generic.List<object> bars = new System.Collections.Generic.List<object>();
    lock (provider.AccessSync) {
      int length = provider.SeriesLength;
      for (int i = System.Math.Max(0, length - this.barCount); i < length; i++) {
        // bar series of the provider: 0 open, 1 close, 2 high, 3 low, 10 volume
        double[] ochl = new double[] { provider.GetSeriesValue(i, 0), provider.GetSeriesValue(i, 1), provider.GetSeriesValue(i, 2), provider.GetSeriesValue(i, 3) };
        double volume = provider.GetSeriesValue(i, 10);
        this.priceBarItem = new PriceBarItem(base.ControlPoint, provider, ochl, double.IsNaN(volume) ? 0 : (int)volume, provider.GetBarOpenTime(i));
        bars.Add(this.priceBarItem);
      }
    }
    this.barTable.AddItemList(bars);
  }

  /// <summary>
  /// A quote of the instrument: a row in the quote table
  /// </summary>
  private void OnNewQuote(object sender, System.EventArgs e) {
    core.data.Instrument instrument = this.currentInstrument;
    if (instrument == null || this.IsDisposed) return;
    QuoteItem quote = new QuoteItem(instrument, instrument.Bid, instrument.Ask, System.DateTime.UtcNow.Ticks, base.ControlPoint);
    if (this.InvokeRequired) {
      this.BeginInvoke(new System.Action<QuoteItem>(this.AddQuote), new object[] { quote });
      return;
    }
    this.AddQuote(quote);
  }

  private void AddQuote(QuoteItem quote) {
    this.quoteTable.AddItem(quote);
    System.Collections.Generic.List<guicore.controls.element.ITableItem> items = this.quoteTable.Items;
    if (items.Count > this.barCount) {
      System.Collections.Generic.List<object> old = new System.Collections.Generic.List<object>();
      for (int i = this.barCount; i < items.Count; i++) old.Add(items[i]);
      this.quoteTable.RemoveItemList(old);
    }
  }

  private void OnPeriodMenuOpening(object sender, System.EventArgs e) {
    guicore.GuiCore.ProcessMultilevelPeriodMenu(this.firstDropDownButton.DropDownItems, new core.data.Period(this.mainPeriod, this.basePeriod));
  }

  private void OnPeriodClick(object sender, System.EventArgs e) {
    core.data.Period period = ((System.Windows.Forms.ToolStripItem)sender).Tag as core.data.Period;
    if (period != null) this.ShowBars(period.MainPeriod, period.BasePeriod);
  }

  private void OnCountClick(object sender, System.EventArgs e) {
    this.barCount = (int)((System.Windows.Forms.ToolStripItem)sender).Tag;
    this.ShowBars(this.mainPeriod, this.basePeriod);
  }
}
}
