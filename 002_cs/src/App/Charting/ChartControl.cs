namespace App.Charting
{
	using global::Panels;
	using guicore;

	using System;
	using System.Drawing;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using core.data;
	using interfaces;
	using utils.resources;

	/// <summary>
	/// The chart: its panes (the instrument's pane and the indicator panes) over a common time axis, the data of
	/// its instrument for a period, its indicators and drawings, its menus and its settings.
	/// </summary>
	internal partial class ChartControl
	{
		internal const int ChartTypeBars = 0;
		internal const int ChartTypeCandles = 1;
		internal const int ChartTypeLine = 2;
		internal const int ChartTypeArea = 3;
		internal const int ChartTypeDots = 4;
		internal const int ChartTypeSteps = 5;
		private const int DefaultBarCount = 1000;

		private static ChartControl activeChart;
		private string symbol = string.Empty;
		private Instrument instrument;
		private int barCount = DefaultBarCount;
		private DateTime startDate = DateTime.MinValue;
		private IDataCacheAccessProvider provider;
		private ChartPainter pricePainter;
		private IInteractiveWidget seriesRenderer;
		private IInteractiveWidget selectedWidget;
		private ChartHost crosshairHost;
		private int crosshairX = -1;
		private ChartHost menuHost;
		private ChartHost maximizedHost;
		private ChartHost minimizedHost;
		private int scaleWidth = 60;
		private ChartVisualSettings2 visualSettings = new ChartVisualSettings2();
		private ChartTextSettings textSettings;
		private string statusText = string.Empty;

		#region Construction

		/// <summary>Tables the chart keeps of its data: the indicators by their data source, the settings waiting for their data.</summary>
		private void SetupCaching()
		{
			lookupTable = new Hashtable();
			auxTable = new System.Collections.Specialized.OrderedDictionary(2);
			painters = new List<ChartPainter>(4);
			invoker = new utils.DynamicInvoker(1, -1, false);
			textSettings = (ChartTextSettings)defaultStyle.Clone();
			chartPeriod = TimeUnits.OneMinute;
			chartBasePeriod = TimeUnits.GetBasePeriod(TimeUnits.OneMinute);
			chartType = ChartTypeCandles;
			innerPanel = new ChartPanel(this);
		}

		/// <summary>Follows the orders and positions of the accounts (they are drawn as lines on the chart).</summary>
		private void ConnectDataCache(IDataCacheAccessControl control)
		{
			if (control == null)
				return;
			control.AddOrderEvent += new OrderDelegate(OnAddOrder);
			control.RemoveOrderEvent += new OrderDelegate(OnRemoveOrder);
			control.AddPositionEvent += new PositionDelegate(OnAddPosition);
			control.RemovePositionEvent += new PositionDelegate(OnRemovePosition);
		}

		private void DisconnectDataCache(IDataCacheAccessControl control)
		{
			if (control == null)
				return;
			control.AddOrderEvent -= new OrderDelegate(OnAddOrder);
			control.RemoveOrderEvent -= new OrderDelegate(OnRemoveOrder);
			control.AddPositionEvent -= new PositionDelegate(OnAddPosition);
			control.RemovePositionEvent -= new PositionDelegate(OnRemovePosition);
		}

		/// <summary>Counts the chart among the open charts; the newest is the one the indicator panel adds to.</summary>
		private void RegisterDataControl(IDataCacheAccessControl control)
		{
			instanceCount++;
			activeChart = this;
			attachedHandler = new EventHandler(OnDataLoaded);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			updateTimer = new Timer(components);
			updateTimer.Interval = refreshDelay;
			updateTimer.Tick += new EventHandler(OnUpdateTimerTick);
			chartMenu = new ContextMenuStrip(components);
			panelMenu = new ContextMenuStrip(components);
			CreateChartMenu();
			CreatePanelMenu();
			SuspendLayout();
			Controls.Add(innerPanel);
			Name = "ChartControl";
			ResumeLayout(false);
		}

		/// <summary>The instrument's pane and the drawn series of the chart type.</summary>
		private void FinishInitialization()
		{
			ChartHost host = AddPane();
			host.ContextMenuStrip = chartMenu;
			seriesRenderer = CreateSeriesRenderer(chartType);
			host.Model.AddInteractive(seriesRenderer);
			secondaryPanel.Enabled = showInfoBox;
			ApplyTextSettings();
			LayoutPanes();
		}

		#endregion

		#region Properties

		internal ChartPanel Panel
		{
			get { return innerPanel; }
		}

		internal List<ChartHost> Hosts
		{
			get { return hosts; }
		}

		/// <summary>The instrument's pane.</summary>
		internal ChartHost MainHost
		{
			get { return hosts.Count > 0 ? hosts[0] : null; }
		}

		/// <summary>The series of the chart's instrument.</summary>
		internal ChartPainter PricePainter
		{
			get { return pricePainter; }
		}

		internal ChartPanel2 InfoPanel
		{
			get { return secondaryPanel; }
		}

		internal ChartDrawState DrawState
		{
			get { return drawState; }
		}

		internal IDataCacheAccessControl ControlPoint
		{
			get { return dataCacheControl; }
		}

		internal ChartApplicationPanel HostPanel
		{
			get { return hostPanel; }
		}

		internal string Symbol
		{
			get { return symbol; }
		}

		internal Instrument Instrument
		{
			get { return instrument; }
		}

		internal IDataCacheAccessProvider DataProvider
		{
			get { return provider; }
		}

		internal int Period
		{
			get { return chartPeriod; }
		}

		internal int BasePeriod
		{
			get { return chartBasePeriod; }
		}

		/// <summary>0 bars, 1 candles, 2 line, 3 area, 4 dots, 5 steps.</summary>
		internal int ChartType
		{
			get { return chartType; }
		}

		/// <summary>Bars to load and show.</summary>
		internal int BarCount
		{
			get { return barCount; }
		}

		internal DateTime StartDate
		{
			get { return startDate; }
		}

		/// <summary>The chart the indicator panel adds to: the one used last.</summary>
		internal static ChartControl ActiveChart
		{
			get { return activeChart != null && !activeChart.IsDisposed ? activeChart : null; }
		}

		internal int ScaleWidth
		{
			get { return scaleWidth; }
		}

		internal bool ScaleOnLeft
		{
			get { return scaleOnLeft; }
			set
			{
				scaleOnLeft = value;
				if (pricePainter != null)
					pricePainter.Stance = value ? Stance.Left : Stance.Right;
				LayoutPanes();
				OnSettingsChanged();
			}
		}

		internal bool AutoScroll
		{
			get { return innerPanel.AutoScroll; }
			set
			{
				autoScroll = value;
				innerPanel.AutoScroll = value;
				RefreshChart();
			}
		}

		internal bool ShowGrid
		{
			get { return showGrid; }
			set
			{
				showGrid = value;
				if (pricePainter != null)
					pricePainter.ShowGrid = value;
				innerPanel.Renderer.DrawGrid = value;
				RefreshChart();
				OnSettingsChanged();
			}
		}

		internal bool ShowCrosshair
		{
			get { return showCrosshair; }
			set
			{
				showCrosshair = value;
				foreach (ChartHost host in hosts)
					host.Crosshair.Active = value;
				RefreshChart();
				OnSettingsChanged();
			}
		}

		internal bool ShowVolume
		{
			get { return showVolume; }
			set
			{
				showVolume = value;
				if (pricePainter != null)
					pricePainter.ShowVolume = value;
				RefreshChart();
				OnSettingsChanged();
			}
		}

		internal bool AntiAlias
		{
			get { return antiAlias; }
		}

		internal Color ChartBackColor
		{
			get { return textSettings.BackgroundColor; }
		}

		internal Color ChartForeColor
		{
			get { return textSettings.FontColor; }
		}

		/// <summary>What the panes say while they have no data.</summary>
		internal string StatusText
		{
			get { return statusText; }
		}

		internal ChartHost CrosshairHost
		{
			get { return crosshairHost; }
		}

		internal int CrosshairX
		{
			get { return crosshairX; }
		}

		internal IInteractiveWidget SelectedWidget
		{
			get { return selectedWidget; }
		}

		/// <summary>The pane whose menu is open.</summary>
		internal ChartHost MenuHost
		{
			get { return menuHost != null ? menuHost : MainHost; }
			set { menuHost = value; }
		}

		#endregion

		#region Panes

		/// <summary>Adds a pane under the others (the first is the instrument's).</summary>
		internal ChartHost AddPane()
		{
			ChartHost host = new ChartHost(this);
			host.Crosshair.Active = showCrosshair;
			host.Localize(currentLocale);
			hosts.Add(host);
			if (hosts.Count > 1)
			{
				host.ContextMenuStrip = panelMenu;
				host.Height = Math.Max(60, ClientSize.Height / 4);
			}
			ArrangePanes();
			return host;
		}

		/// <summary>Removes an indicator pane with its indicators.</summary>
		internal void RemovePane(ChartHost host)
		{
			if (host == MainHost || !hosts.Contains(host))
				return;
			foreach (IWidget widget in host.Model.Widgets.ToArray())
			{
				ChartPainter painter = widget as ChartPainter;
				if (painter != null)
					RemoveIndicator(painter, false);
			}
			hosts.Remove(host);
			if (maximizedHost == host)
				maximizedHost = null;
			if (minimizedHost == host)
				minimizedHost = null;
			ArrangePanes();
			host.Dispose();
			OnSettingsChanged();
		}

		/// <summary>Moves a pane up or down among the indicator panes.</summary>
		internal void MovePane(ChartHost host, int step)
		{
			int index = hosts.IndexOf(host);
			int target = index + step;
			if (index < 1 || target < 1 || target >= hosts.Count)
				return;
			hosts.RemoveAt(index);
			hosts.Insert(target, host);
			ArrangePanes();
			OnSettingsChanged();
		}

		/// <summary>The pane takes the whole chart (the others are hidden).</summary>
		internal void MaximizePane(ChartHost host)
		{
			maximizedHost = host;
			minimizedHost = null;
			ArrangePanes();
		}

		/// <summary>The pane shrinks to its title line.</summary>
		internal void MinimizePane(ChartHost host)
		{
			minimizedHost = host;
			maximizedHost = null;
			ArrangePanes();
		}

		internal void RestorePanes()
		{
			maximizedHost = null;
			minimizedHost = null;
			ArrangePanes();
		}

		/// <summary>The pane is maximized or minimized (its restore button shows).</summary>
		internal bool IsPaneChanged(ChartHost host)
		{
			return host == maximizedHost || host == minimizedHost;
		}

		/// <summary>Stacks the panes: the instrument's pane fills what the indicator panes leave, thin splitters between them.</summary>
		private void ArrangePanes()
		{
			SuspendLayout();
			foreach (Control control in new ArrayList(Controls))
			{
				if (control is ChartHost || control is ThinSplitter || control == innerPanel)
					Controls.Remove(control);
			}
			// the fill pane first, then each indicator pane under a splitter, the time axis last:
			// docking takes the controls from the last, so the axis lies at the bottom and the panes stack above it
			for (int i = 0; i < hosts.Count; i++)
			{
				ChartHost host = hosts[i];
				bool visible = maximizedHost == null || maximizedHost == host;
				host.Visible = visible;
				if (!visible)
					continue;
				host.LayoutSuspended = true;
				if (i == 0 || maximizedHost == host)
				{
					host.Dock = DockStyle.Fill;
				}
				else
				{
					host.Dock = DockStyle.Bottom;
					if (host == minimizedHost)
						host.Height = Font.Height + 6;
					else if (host.Height < 40)
						host.Height = Math.Max(60, ClientSize.Height / 4);
					ThinSplitter splitter = new ThinSplitter();
					splitter.Dock = DockStyle.Bottom;
					splitter.Height = ThinSplitter.DividerThickness;
					splitter.SplitterMoved += new SplitterEventHandler(OnSplitterMoved);
					Controls.Add(splitter);
				}
				Controls.Add(host);
				host.LayoutSuspended = false;
			}
			Controls.Add(innerPanel);
			ResumeLayout(true);
			LayoutPanes();
		}

		private void OnSplitterMoved(object sender, SplitterEventArgs e)
		{
			RefreshChart();
			OnSettingsChanged();
		}

		/// <summary>Gives all panes the same scale width (the widest their labels need) and the time axis the same plot.</summary>
		internal void LayoutPanes()
		{
			int width = 40;
			foreach (ChartHost host in hosts)
				width = Math.Max(width, host.Model.Scale.MeasureWidth(Font));
			scaleWidth = width;
			int plotWidth = Math.Max(1, ClientSize.Width - scaleWidth);
			innerPanel.SetPlotArea(scaleOnLeft ? scaleWidth : 0, plotWidth);
			foreach (ChartHost host in hosts)
				host.RefreshPane();
			innerPanel.Invalidate();
		}

		/// <summary>Recomputes the bars in view and repaints every pane and the axis.</summary>
		internal void RefreshChart()
		{
			innerPanel.UpdateRange();
			foreach (ChartHost host in hosts)
				host.RefreshPane();
			innerPanel.Invalidate();
		}

		internal void OnParentSizeChanged(object sender, EventArgs e)
		{
			updateTimer.Stop();
			updateTimer.Start();
		}

		private void OnUpdateTimerTick(object sender, EventArgs e)
		{
			updateTimer.Stop();
			LayoutPanes();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (innerPanel != null && hosts.Count > 0)
				LayoutPanes();
		}

		#endregion

		#region Crosshair and selection

		/// <summary>The crosshair is in a pane at x (null: the mouse left the chart).</summary>
		internal void SetCrosshair(ChartHost host, int x)
		{
			if (host == null)
				x = -1;
			if (host == crosshairHost && x == crosshairX)
			{
				if (host != null)
					host.Surface.Invalidate();
				return;
			}
			crosshairHost = host;
			crosshairX = showCrosshair ? x : -1;
			innerPanel.SetCursor(crosshairX, 0);
			foreach (ChartHost pane in hosts)
				pane.Surface.Invalidate();
		}

		/// <summary>Selects one object of the chart (null: none).</summary>
		internal void SelectWidget(IInteractiveWidget widget)
		{
			if (selectedWidget == widget)
				return;
			if (selectedWidget != null)
				selectedWidget.Selected = false;
			selectedWidget = widget;
			if (widget != null)
			{
				widget.Selected = true;
				activeChart = this;
			}
			foreach (ChartHost host in hosts)
				host.Surface.Invalidate();
		}

		/// <summary>Deletes a drawing.</summary>
		internal void DeleteWidget(ChartHost host, IInteractiveWidget widget)
		{
			if (widget is ChartIndicatorView)
			{
				RemoveIndicator(((ChartIndicatorView)widget).Painter);
				return;
			}
			if (!(widget.Settings is SettingsBase))
				return;
			host.Model.RemoveInteractive(widget);
			if (selectedWidget == widget)
				selectedWidget = null;
			host.RefreshPane();
			OnDrawingsChanged(host, widget);
		}

		/// <summary>Deletes all drawings of a pane (all panes for null).</summary>
		internal void DeleteAllDrawings(ChartHost pane)
		{
			foreach (ChartHost host in hosts)
			{
				if (pane != null && host != pane)
					continue;
				foreach (IInteractiveWidget widget in host.Model.InteractiveWidgets.ToArray())
				{
					if (widget.Settings is SettingsBase)
						host.Model.RemoveInteractive(widget);
				}
				foreach (IWidget widget in host.Model.Widgets.ToArray())
				{
					if (widget is ChartItemCollection)
					{
						host.Model.RemoveWidget(widget);
						widgets.Remove(widget);
					}
				}
				host.RefreshPane();
			}
			selectedWidget = null;
			OnSettingsChanged();
		}

		/// <summary>A drawing changed: the chart's settings changed.</summary>
		internal void OnDrawingsChanged(ChartHost host, IInteractiveWidget widget)
		{
			host.RefreshPane();
			OnSettingsChanged();
		}

		private void OnSettingsChanged()
		{
			if (SettingsChanged != null)
				SettingsChanged(this, EventArgs.Empty);
		}

		#endregion

		#region Data

		/// <summary>Shows another instrument (keeps period, type, drawings and indicators).</summary>
		internal void ChangeSymbol(string newName)
		{
			if (newName == null)
				newName = string.Empty;
			bool changed = newName != symbol;
			bool hadSymbol = symbol.Length > 0;
			symbol = newName;
			if (changed)
			{
				// drawings belong to the instrument they were drawn on (a restored chart keeps its own)
				if (hadSymbol)
					DeleteAllDrawings(null);
				ConnectProvider();
			}
			else if (provider == null)
			{
				ConnectProvider();
			}
		}

		/// <summary>An instrument dropped on the chart: the panel changes symbol (and tells its linked panels).</summary>
		internal void ChangeSymbolFromPanel(string newName)
		{
			if (hostPanel != null)
				hostPanel.changeSymbol(newName, true);
			else
				ChangeSymbol(newName);
		}

		/// <summary>Another period: the instrument's data of that period, the indicators computed anew.</summary>
		internal void SetPeriod(int period, int basePeriod)
		{
			if (period == chartPeriod && basePeriod == chartBasePeriod && provider != null)
				return;
			chartPeriod = period;
			chartBasePeriod = basePeriod;
			ConnectProvider();
			OnSettingsChanged();
		}

		/// <summary>How many bars to load, or from which date (DateTime.MinValue: by number).</summary>
		internal void SetBarRange(int count, DateTime from)
		{
			barCount = Math.Max(ChartPanel.MinBarCount, Math.Min(ChartPanel.MaxBarCount, count));
			startDate = from;
			ConnectProvider();
			OnSettingsChanged();
		}

		/// <summary>
		/// Takes the instrument's data provider of the period from the data caches (GetDataProvider), shows it
		/// through a SeriesDataWrapper and asks it to load the bars; the indicators follow onto the new data.
		/// Without the instrument (its connection not loaded yet) the chart waits for LoadCache.
		/// </summary>
		private void ConnectProvider()
		{
			List<ChartItemSettings> indicators = SaveIndicators();
			auxTable.Clear();
			ClearIndicators();
			if (pricePainter != null)
			{
				MainHost.Model.RemoveWidget(pricePainter);
				pricePainter.SeriesData.DetachSource();
				refreshScheduler.Unbind(pricePainter.SeriesData.Source);
				painters.Remove(pricePainter);
				pricePainter = null;
			}
			provider = null;
			if (instrument != null)
				instrument.NewQuoteSecondary -= new EventHandler(refreshScheduler.OnCacheChanged);
			instrument = null;
			innerPanel.SetSeries(null);
			if (SeriesDataCache.IsSeriesFile(symbol))
			{
				// a chart of bars from a file (saved by the properties dialog)
				provider = new SeriesDataCache(System.IO.Path.GetFileNameWithoutExtension(symbol), 0, symbol);
			}
			else if (symbol.Length == 0 || dataCacheControl == null)
			{
				foreach (ChartItemSettings item in indicators)
					auxTable[item] = item;
				statusText = string.Empty;
				RefreshChart();
				return;
			}
			else
			{
				instrument = dataCacheControl.GetInstrument(symbol);
				// the chart follows its instrument's quotes: the data cache subscribes them while someone does
				if (instrument != null)
					instrument.NewQuoteSecondary += new EventHandler(refreshScheduler.OnCacheChanged);
				provider = instrument != null ? dataCacheControl.GetDataProvider(symbol, chartPeriod, chartBasePeriod) : null;
			}
			if (provider == null)
			{
				// the indicators come back with the data
				foreach (ChartItemSettings item in indicators)
					auxTable[item] = item;
				statusText = symbol;
				RefreshChart();
				return;
			}
			if (provider.DataType != DataType.OHLC && chartType < ChartTypeLine)
				SetSeriesRenderer(ChartTypeLine);
			SeriesDataWrapper data = new SeriesDataWrapper(provider, startDate == DateTime.MinValue ? barCount : int.MaxValue);
			pricePainter = new ChartPainter(data, true);
			pricePainter.ShowGrid = showGrid;
			pricePainter.ShowVolume = showVolume;
			pricePainter.ShowLabels = showLastPrice;
			pricePainter.Stance = scaleOnLeft ? Stance.Left : Stance.Right;
			ApplyVisualSettings(visualSettings);
			painters.Insert(0, pricePainter);
			MainHost.Model.Widgets.Insert(0, pricePainter);
			pricePainter.DataModel = MainHost.Model;
			MainHost.Model.IsDirty = true;
			innerPanel.SetSeries(data);
			refreshScheduler.Bind(provider, MainHost, Direction.TICK);
			statusText = ResourceConverter.GetString(StringDecryptor.DecryptString548());
			LoadTradingLines();
			foreach (ChartItemSettings item in indicators)
				RestoreIndicator(item);
			LoadBars(false);
			RefreshData();
			if (DataChanged != null)
				DataChanged(this, EventArgs.Empty);
		}

		/// <summary>Asks the provider for the bars: the last barCount bars, or all since the start date.</summary>
		private void LoadBars(bool force)
		{
			if (provider == null)
				return;
			try
			{
				if (startDate != DateTime.MinValue)
					provider.LoadData(DateTime.MaxValue, DateTime.Now - startDate, force, attachedHandler);
				else
					provider.LoadData(DateTime.MaxValue, barCount, force, attachedHandler);
			}
			catch (Exception ex)
			{
				statusText = ex.Message;
			}
		}

		/// <summary>Loads the bars anew from the server.</summary>
		internal void ReloadData()
		{
			LoadBars(true);
			RefreshChart();
		}

		/// <summary>The provider has loaded (called on its thread): the chart takes the data on the UI thread.</summary>
		private void OnDataLoaded(object sender, EventArgs e)
		{
			invoker.Invoke(new RedrawHandler(OnDataArrived), new object[0]);
		}

		/// <summary>The bars are there: the indicators compute on them, the chart shows them.</summary>
		private void OnDataArrived()
		{
			foreach (ChartPainter painter in painters.ToArray())
			{
				if (painter != pricePainter)
					painter.SeriesData.Source.Recalculate();
			}
			RefreshData();
		}

		/// <summary>Brings the views onto the data, fixes the view of a start date, and repaints.</summary>
		internal void RefreshData()
		{
			lock (syncRoot)
			{
				if (pricePainter == null)
				{
					RefreshChart();
					return;
				}
				SeriesDataWrapper data = pricePainter.SeriesData;
				if (startDate != DateTime.MinValue)
				{
					DateTime from = startDate;
					int index = provider.GetIndexOfDateTime(ref from, true);
					data.SetSeriesLength(index >= 0 ? provider.SeriesLength - index : int.MaxValue);
				}
				foreach (ChartPainter painter in painters)
				{
					if (painter != pricePainter)
						painter.SeriesData.SetSeriesLength(data.SeriesLength > 0 ? data.OriginalSeriesLength : barCount);
					painter.SeriesData.SynchronizeSource();
				}
				statusText = provider.DataReady && data.SeriesLength == 0 ? symbol : (provider.DataReady ? string.Empty : ResourceConverter.GetString(StringDecryptor.DecryptString548()));
				innerPanel.SetSeries(data);
			}
			LayoutPanes();
			RefreshChart();
		}

		/// <summary>A vendor's data cache loaded (on the connection's thread): the chart's instrument may be known now.</summary>
		internal void LoadCache(BaseDataCache dataCache)
		{
			invoker.Invoke(new ActionHandler(ConnectIfWaiting), new object[0]);
		}

		private void ConnectIfWaiting()
		{
			if (provider == null && symbol.Length > 0)
				ConnectProvider();
		}

		/// <summary>A vendor's data cache went away: the chart drops the data that came from it (its indicators wait for the data to come back).</summary>
		internal void RemoveCache(BaseDataCache dataCache)
		{
			invoker.Invoke(new CellHandler(delegate(CacheAccessBinding unused) { DropCache(dataCache); }), new object[] { null });
		}

		private void DropCache(BaseDataCache dataCache)
		{
			if (instrument != null && instrument.DataCache == dataCache)
				ConnectProvider();
		}

		#endregion

		#region Orders and positions

		private bool IsChartInstrument(Order order)
		{
			return instrument != null && order != null && order.Instrument == instrument;
		}

		private void LoadTradingLines()
		{
			if (pricePainter == null || instrument == null || instrument.DataCache == null)
				return;
			pricePainter.ClearTrading();
			foreach (Order order in instrument.DataCache.OrderList)
			{
				if (IsChartInstrument(order) && showOrders)
					pricePainter.AddOrder(order);
			}
			foreach (Account account in instrument.DataCache.AccountList)
			{
				foreach (Position position in instrument.DataCache.GetPositionList(account, instrument))
				{
					if (showPositions)
						pricePainter.AddPosition(position);
				}
			}
		}

		private void OnAddOrder(BaseDataCache sender, Order order)
		{
			if (IsChartInstrument(order) && showOrders)
				DynamicInvoker.Invoke(new ActionHandler(delegate { if (pricePainter != null) { pricePainter.AddOrder(order); RefreshChart(); } }), new object[0]);
		}

		private void OnRemoveOrder(BaseDataCache sender, Order order)
		{
			if (IsChartInstrument(order))
				DynamicInvoker.Invoke(new ActionHandler(delegate { if (pricePainter != null) { pricePainter.RemoveOrder(order); RefreshChart(); } }), new object[0]);
		}

		private void OnAddPosition(BaseDataCache sender, Position position)
		{
			if (IsChartInstrument(position) && showPositions)
				DynamicInvoker.Invoke(new ActionHandler(delegate { if (pricePainter != null) { pricePainter.AddPosition(position); RefreshChart(); } }), new object[0]);
		}

		private void OnRemovePosition(BaseDataCache sender, Position position)
		{
			if (IsChartInstrument(position))
				DynamicInvoker.Invoke(new ActionHandler(delegate { if (pricePainter != null) { pricePainter.RemovePosition(position); RefreshChart(); } }), new object[0]);
		}

		#endregion

		#region Chart type, zoom, visual settings

		private IInteractiveWidget CreateSeriesRenderer(int type)
		{
			switch (type)
			{
				case ChartTypeBars:
					return new BarSeries();
				case ChartTypeLine:
					return new LineSeries();
				case ChartTypeArea:
					return new AreaSeries();
				case ChartTypeDots:
					return new DotSeries();
				case ChartTypeSteps:
					return new StepSeries();
				default:
					return new ChartCandleView();
			}
		}

		private void SetSeriesRenderer(int type)
		{
			chartType = type;
			if (MainHost == null)
				return;
			if (seriesRenderer != null)
				MainHost.Model.RemoveInteractive(seriesRenderer);
			seriesRenderer = CreateSeriesRenderer(type);
			MainHost.Model.InteractiveWidgets.Insert(0, seriesRenderer);
			((IPlaceable)seriesRenderer).DataModel = MainHost.Model;
		}

		/// <summary>Draws the instrument as bars, candles, a line, an area, dots or steps.</summary>
		internal void SetChartType(int type)
		{
			if (provider != null && provider.DataType != DataType.OHLC && type < ChartTypeLine)
				type = ChartTypeLine;
			SetSeriesRenderer(type);
			RefreshChart();
			OnSettingsChanged();
		}

		internal void Zoom(bool zoomIn)
		{
			innerPanel.Zoom(zoomIn);
			RefreshChart();
		}

		/// <summary>The colours of the instrument's series (the chart's visual settings).</summary>
		internal ChartVisualSettings2 GetVisualSettings()
		{
			return visualSettings;
		}

		internal void ApplyVisualSettings(ChartVisualSettings2 settings)
		{
			if (settings == null)
				return;
			visualSettings = settings;
			if (pricePainter != null)
			{
				pricePainter.SetColors(settings.LineColor, textSettings.BackgroundColor, settings.UpColor, settings.DownColor, textSettings.GridLinesColor);
				pricePainter.SetGridWidth(textSettings.GridLineWidth);
			}
			foreach (ChartHost host in hosts)
				host.Crosshair.SetColor(settings.CrosshairColor);
			antiAlias = settings.AntiAlias;
			RefreshChart();
		}

		/// <summary>The chart's text, background and grid (a style of the StyleRegistry or the user's).</summary>
		internal ChartTextSettings TextSettings
		{
			get { return textSettings; }
			set
			{
				if (value != null)
				{
					textSettings = value;
					ApplyTextSettings();
				}
			}
		}

		private void ApplyTextSettings()
		{
			BackColor = textSettings.BackgroundColor;
			innerPanel.BackColor = textSettings.BackgroundColor;
			innerPanel.ForeColor = textSettings.FontColor;
			innerPanel.Renderer.SetColors(textSettings.FontColor, textSettings.GridLinesColor, textSettings.GridLineWidth);
			foreach (ChartHost host in hosts)
			{
				host.Font = textSettings.Font;
				host.Surface.Font = textSettings.Font;
			}
			innerPanel.Font = textSettings.Font;
			showCrosshair = textSettings.TimeCursor;
			foreach (ChartHost host in hosts)
				host.Crosshair.Active = showCrosshair;
			showOrders = textSettings.OrderCursor;
			ApplyVisualSettings(visualSettings);
			LayoutPanes();
		}

		#endregion

		#region Indicators

		/// <summary>
		/// Adds an indicator (by its name as the indicator plug-ins know it) computed from the chart's instrument:
		/// MultiDataCache.GetDataIndicator makes it; it goes into the given pane, the price pane, or a new pane
		/// when it asks to be placed in a new window. Its lines are drawn by ChartIndicatorViews.
		/// </summary>
		internal ChartPainter AddIndicator(string name, ICloneable settings, ChartHost target)
		{
			return AddIndicator(name, settings, target, settings == null && hostPanel != null);
		}

		/// <summary>Adds an indicator; askSettings: the user sets its settings first (Cancel: it is not added).</summary>
		internal ChartPainter AddIndicator(string name, ICloneable settings, ChartHost target, bool askSettings)
		{
			if (provider == null || dataCacheControl == null)
				return null;
			IDataCacheAccessProvider indicator;
			try
			{
				indicator = dataCacheControl.GetDataIndicator(name, provider, settings);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}
			if (indicator == null)
				return null;
			if (askSettings)
			{
				ICloneable current = indicator.Settings;
				if (current != null)
				{
					ICloneable edited = ShowIndicatorSettings(name, current);
					if (edited == null)
					{
						dataCacheControl.RemoveDataIndicator(indicator, true);
						return null;
					}
					indicator.Settings = edited;
				}
			}
			ChartHost host = target != null ? target : (indicator.PlaceInNewWindow ? AddPane() : MainHost);
			ChartPainter painter = ShowIndicator(name, indicator, host);
			OnSettingsChanged();
			return painter;
		}

		/// <summary>The settings dialog of a new indicator (its periods, its source...): the settings edited, null when cancelled.</summary>
		private ICloneable ShowIndicatorSettings(string name, ICloneable settings)
		{
			using (controls.settings.PropertiesEditorScr editor = new controls.settings.PropertiesEditorScr(ResourceConverter.GetString(name), new List<ICloneable>(new ICloneable[] { settings })))
			{
				editor.Style = hostPanel.Style;
				if (editor.ShowDialog(this) != DialogResult.OK)
					return null;
				return editor.SettingsList[0];
			}
		}

		private ChartPainter ShowIndicator(string name, IDataCacheAccessProvider indicator, ChartHost host)
		{
			int length = pricePainter.SeriesData.OriginalSeriesLength;
			SeriesDataWrapper data = new SeriesDataWrapper(indicator, length);
			ChartPainter painter = new ChartPainter(data, false);
			painter.ShowGrid = host != MainHost && showGrid;
			host.Model.AddWidget(painter);
			painters.Add(painter);
			pricePainter.ChildWidgets.Add(painter);
			for (int i = 0; i < indicator.SeriesCount; i++)
				host.Model.AddInteractive(new ChartIndicatorView(painter, i));
			IndicatorEntry entry = new IndicatorEntry(name, dataCacheControl.GetIndicatorDescription(name), indicator, painter);
			lookupTable[indicator] = entry;
			refreshScheduler.Bind(indicator, host, Direction.TICK);
			// the instrument's bars may be there already: the indicator computes on them now
			if (provider != null && provider.SeriesLength > 0)
				indicator.Recalculate();
			data.SynchronizeSource();
			host.RefreshPane();
			return painter;
		}

		/// <summary>Removes an indicator, its lines, and its pane when the pane is left without series.</summary>
		internal void RemoveIndicator(ChartPainter painter)
		{
			RemoveIndicator(painter, true);
			OnSettingsChanged();
		}

		private void RemoveIndicator(ChartPainter painter, bool removeEmptyPane)
		{
			if (painter == null || painter == pricePainter)
				return;
			IDataCacheAccessProvider indicator = painter.SeriesData.Source;
			ChartHost host = painter.DataModel != null ? painter.DataModel.Host : null;
			if (host != null)
			{
				host.Model.RemoveWidget(painter);
				foreach (IInteractiveWidget widget in host.Model.InteractiveWidgets.ToArray())
				{
					ChartIndicatorView view = widget as ChartIndicatorView;
					if (view != null && view.Painter == painter)
						host.Model.RemoveInteractive(view);
				}
			}
			painter.SeriesData.DetachSource();
			painters.Remove(painter);
			if (pricePainter != null)
				pricePainter.ChildWidgets.Remove(painter);
			lookupTable.Remove(indicator);
			refreshScheduler.Unbind(indicator);
			if (dataCacheControl != null)
				dataCacheControl.RemoveDataIndicator(indicator, true);
			if (host != null)
			{
				if (removeEmptyPane && host != MainHost && host.Model.Widgets.Count == 0)
					RemovePane(host);
				else
					host.RefreshPane();
			}
		}

		/// <summary>The indicators of the chart: name, settings and pane, to be made anew.</summary>
		private List<ChartItemSettings> SaveIndicators()
		{
			List<ChartItemSettings> list = new List<ChartItemSettings>();
			foreach (ChartPainter painter in painters)
			{
				if (painter == pricePainter)
					continue;
				IndicatorEntry entry = lookupTable[painter.SeriesData.Source] as IndicatorEntry;
				if (entry == null)
					continue;
				ChartItemSettings item = new ChartItemSettings();
				item.Name = entry.Id;
				item.Type = ChartItemSettings.IndicatorType;
				item.Settings = painter.SeriesData.Source.Settings;
				item.PanelIndex = painter.DataModel != null ? hosts.IndexOf(painter.DataModel.Host) : 0;
				item.Children = SaveIndicatorLines(painter);
				list.Add(item);
			}
			foreach (object waiting in auxTable.Values)
			{
				ChartItemSettings item = waiting as ChartItemSettings;
				if (item != null && item.Type == ChartItemSettings.IndicatorType)
					list.Add(item);
			}
			return list;
		}

		private void ClearIndicators()
		{
			foreach (ChartPainter painter in painters.ToArray())
			{
				if (painter != pricePainter)
					RemoveIndicator(painter, false);
			}
		}

		/// <summary>Makes an indicator of saved settings anew (into its pane; panes are added as needed).</summary>
		private void RestoreIndicator(ChartItemSettings item)
		{
			if (provider == null)
			{
				auxTable[item] = item;
				return;
			}
			while (item.PanelIndex >= hosts.Count)
				AddPane();
			IDataCacheAccessProvider indicator = null;
			try
			{
				indicator = dataCacheControl.GetDataIndicator(item.Name, provider, item.Settings != null ? (ICloneable)item.Settings.Clone() : null);
			}
			catch (Exception)
			{
			}
			if (indicator != null)
				RestoreIndicatorLines(ShowIndicator(item.Name, indicator, hosts[Math.Max(0, item.PanelIndex)]), item);
		}

		/// <summary>The indicators the chart can add, as menu items grouped as the indicator plug-ins group them.</summary>
		internal void FillIndicatorMenu(ToolStripItemCollection items, EventHandler click)
		{
			items.Clear();
			if (dataCacheControl == null)
				return;
			Hashtable known = dataCacheControl.GetKnownIndicators();
			FillIndicatorMenu(items, known, click);
			// alerts attach to the series as indicators do
			List<string> alerts = dataCacheControl.GetKnownAlerts();
			if (alerts != null && alerts.Count > 0)
			{
				ToolStripMenuItem alertItems = new ToolStripMenuItem(ResourceConverter.GetString("ChartAlerts"));
				foreach (string name in alerts)
				{
					ToolStripMenuItem item = new ToolStripMenuItem(ResourceConverter.GetString(name));
					item.Tag = name;
					item.Click += click;
					alertItems.DropDownItems.Add(item);
				}
				items.Add(new ToolStripSeparator());
				items.Add(alertItems);
			}
		}

		private void FillIndicatorMenu(ToolStripItemCollection items, Hashtable group, EventHandler click)
		{
			List<string> groups = new List<string>();
			foreach (object key in group.Keys)
			{
				if ((string)key != string.Empty)
					groups.Add((string)key);
			}
			groups.Sort();
			foreach (string name in groups)
			{
				ToolStripMenuItem groupItem = new ToolStripMenuItem(ResourceConverter.GetString(name));
				FillIndicatorMenu(groupItem.DropDownItems, (Hashtable)group[name], click);
				items.Add(groupItem);
			}
			IEnumerable names = group[string.Empty] as IEnumerable;
			if (names != null)
			{
				foreach (object name in names)
				{
					ToolStripMenuItem item = new ToolStripMenuItem(ResourceConverter.GetString(name.ToString()));
					item.Tag = name.ToString();
					item.Click += click;
					items.Add(item);
				}
			}
		}

		#endregion

		#region Drawing tools

		/// <summary>Arms a drawing tool: the next click in a pane starts the drawing (the regression channel is put over the bars in view at once).</summary>
		internal void ArmTool(string toolId)
		{
			if (toolId == ChartDrawState.RegressionTool)
			{
				if (pricePainter == null)
					return;
				ChartItemCollection channel = new ChartItemCollection(pricePainter.SeriesData);
				channel.SetRange(innerPanel.IndexToTime(innerPanel.VisibleFrom), innerPanel.IndexToTime(innerPanel.VisibleTo));
				MainHost.Model.AddWidget(channel);
				widgets.Add(channel);
				MainHost.RefreshPane();
				OnSettingsChanged();
				return;
			}
			drawState.Arm(toolId);
		}

		#endregion

		#region Keys

		/// <summary>The chart's hot keys (HotKeys); Escape stops a drawing; Delete removes the selected object.</summary>
		internal bool HandleCommandKey(ref Message m, Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				bool handled = drawState.ActiveTool != null;
				drawState.Disarm();
				foreach (ChartHost host in hosts)
					handled |= host.Surface.CancelDrawing();
				return handled;
			}
			if (keyData == Keys.Delete && selectedWidget != null)
			{
				foreach (ChartHost host in hosts)
				{
					if (host.Model.InteractiveWidgets.Contains(selectedWidget))
					{
						DeleteWidget(host, selectedWidget);
						return true;
					}
				}
			}
			string action = HotKeys.Instance.FindAction(keyData);
			return action != null && DoCommand(action);
		}

		/// <summary>Runs a chart command by its id (the ids of the menu items and hot keys).</summary>
		internal bool DoCommand(string action)
		{
			if (action == StringDecryptor.DecryptString304())
				Zoom(true);
			else if (action == StringDecryptor.DecryptString305())
				Zoom(false);
			else if (action == StringDecryptor.DecryptString306())
				AutoScroll = !AutoScroll;
			else if (action == StringDecryptor.DecryptString215())
				AutoScroll = true;
			else if (action == StringDecryptor.DecryptString216())
				ShowGrid = !ShowGrid;
			else if (action == StringDecryptor.DecryptString218())
				ShowCrosshair = !ShowCrosshair;
			else if (action == StringDecryptor.DecryptString219())
				ShowVolume = !ShowVolume;
			else if (action == StringDecryptor.DecryptString221())
				SetChartType(ChartTypeBars);
			else if (action == StringDecryptor.DecryptString222())
				SetChartType(ChartTypeCandles);
			else if (action == StringDecryptor.DecryptString223())
				SetChartType(ChartTypeLine);
			else if (action == StringDecryptor.DecryptString224())
				SetChartType(ChartTypeArea);
			else if (action == StringDecryptor.DecryptString225())
				SetChartType(ChartTypeDots);
			else if (action == StringDecryptor.DecryptString226())
				SetChartType(ChartTypeSteps);
			else if (ChartDrawState.IsTool(action))
				ArmTool(action);
			else if (action == StringDecryptor.DecryptString229())
			{
				if (selectedWidget == null)
					return false;
				ChartHost owner = FindHost(selectedWidget);
				if (owner == null)
					return false;
				DeleteWidget(owner, selectedWidget);
			}
			else if (action == StringDecryptor.DecryptString237())
				DeleteAllDrawings(null);
			else if (action == StringDecryptor.DecryptString005())
				ShowPeriodPicker();
			else if (action == StringDecryptor.DecryptString006())
				ShowSettingsDialog(null);
			else if (action == StringDecryptor.DecryptString007())
			{
				innerPanel.BarDistance = 6;
				AutoScroll = true;
			}
			else if (action == StringDecryptor.DecryptString008())
				ReloadData();
			else if (action == StringDecryptor.DecryptString047())
				Print();
			else if (action == StringDecryptor.DecryptString112())
				ToggleFloatingChart();
			else if (action == StringDecryptor.DecryptString015())
				ScrollPage(-1);
			else if (action == StringDecryptor.DecryptString016())
				ScrollPage(1);
			else if (action == StringDecryptor.DecryptString017())
			{
				innerPanel.ScrollBars(-innerPanel.BarCount);
				RefreshChart();
			}
			else
				return false;
			return true;
		}

		private void ScrollPage(int direction)
		{
			innerPanel.ScrollBars(direction * Math.Max(1, innerPanel.VisibleBarCount - 1));
			RefreshChart();
		}

		#endregion

		#region Dialogs, print, floating chart

		/// <summary>Number of bars to show or the date to show them from.</summary>
		internal void ShowPeriodPicker()
		{
			if (hostPanel == null)
				return;
			using (PeriodPickerForm form = new PeriodPickerForm(hostPanel, chartPeriod, barCount, startDate != DateTime.MinValue ? startDate : DateTime.Today.AddDays(-7), currentLocale))
			{
				form.StartDateChosen = startDate != DateTime.MinValue;
				if (form.ShowDialog(this) == DialogResult.OK)
					SetBarRange(form.Amount, form.UseStartDate ? form.StartDate : DateTime.MinValue);
			}
		}

		/// <summary>The settings dialog of the chart, opened at an object (a drawing, an indicator) or at the chart.</summary>
		internal void ShowSettingsDialog(object selected)
		{
			using (SettingsDialog dialog = new SettingsDialog(this, selected))
			{
				if (hostPanel != null)
					dialog.Style = hostPanel.Style;
				dialog.Localize(currentLocale);
				dialog.ShowDialog(this);
			}
		}

		/// <summary>Everything the settings dialog shows: the chart, then every pane's indicators and drawings.</summary>
		internal List<IInteractiveWidget> GetAllWidgets()
		{
			List<IInteractiveWidget> list = new List<IInteractiveWidget>();
			foreach (ChartHost host in hosts)
				list.AddRange(host.Model.InteractiveWidgets);
			return list;
		}

		/// <summary>The pane of an object.</summary>
		internal ChartHost FindHost(IInteractiveWidget widget)
		{
			foreach (ChartHost host in hosts)
			{
				if (host.Model.InteractiveWidgets.Contains(widget))
					return host;
			}
			return null;
		}

		/// <summary>The chart as a picture (all panes and the time axis).</summary>
		internal Bitmap GetBitmap()
		{
			Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(ChartBackColor);
				foreach (Control control in Controls)
				{
					if (!control.Visible)
						continue;
					g.ResetTransform();
					g.TranslateTransform(control.Left, control.Top);
					g.SetClip(new Rectangle(0, 0, control.Width, control.Height));
					ChartHost host = control as ChartHost;
					if (host != null)
						host.Surface.Render(g);
					else if (control == innerPanel)
						innerPanel.Render(g);
					else
						g.FillRectangle(Brushes.Gray, 0, 0, control.Width, control.Height);
					g.ResetClip();
				}
			}
			return bitmap;
		}

		/// <summary>Prints the chart on one page, scaled to the page.</summary>
		internal void Print()
		{
			using (System.Drawing.Printing.PrintDocument document = new System.Drawing.Printing.PrintDocument())
			using (PrintDialog dialog = new PrintDialog())
			{
				Bitmap picture = GetBitmap();
				document.DocumentName = hostPanel != null ? hostPanel.VisName : symbol;
				document.DefaultPageSettings.Landscape = picture.Width > picture.Height;
				document.PrintPage += delegate(object sender, System.Drawing.Printing.PrintPageEventArgs e)
				{
					Rectangle area = e.MarginBounds;
					double ratio = Math.Min((double)area.Width / picture.Width, (double)area.Height / picture.Height);
					e.Graphics.DrawImage(picture, area.Left, area.Top, (int)(picture.Width * ratio), (int)(picture.Height * ratio));
					e.HasMorePages = false;
				};
				dialog.Document = document;
				dialog.UseEXDialog = true;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						document.Print();
					}
					catch (Exception ex)
					{
						MessageBox.Show(this, ex.Message, document.DocumentName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				picture.Dispose();
			}
		}

		/// <summary>Shows the chart in a see-through window over its panel's window, or hides it.</summary>
		internal void ToggleFloatingChart()
		{
			if (floatingForm == null || floatingForm.IsDisposed)
				floatingForm = new FloatingChartForm(this);
			if (floatingForm.Visible)
				floatingForm.Hide();
			else
			{
				floatingForm.Localize(currentLocale);
				floatingForm.Show();
			}
		}

		internal bool FloatingChartVisible
		{
			get { return floatingForm != null && !floatingForm.IsDisposed && floatingForm.Visible; }
		}

		internal void OnShown()
		{
			activeChart = this;
			if (symbol.Length == 0 && hostPanel != null && !string.IsNullOrEmpty(hostPanel.Symbol))
				ChangeSymbol(hostPanel.Symbol);
			LayoutPanes();
		}

		protected override void OnEnter(EventArgs e)
		{
			activeChart = this;
			base.OnEnter(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisconnectDataCache(dataCacheControl);
				if (instrument != null)
					instrument.NewQuoteSecondary -= new EventHandler(refreshScheduler.OnCacheChanged);
				ClearIndicators();
				if (pricePainter != null)
					pricePainter.SeriesData.DetachSource();
				refreshScheduler.Dispose();
				if (floatingForm != null && !floatingForm.IsDisposed)
					floatingForm.Dispose();
				if (components != null)
					components.Dispose();
				if (invoker != null)
					invoker.Dispose();
				if (activeChart == this)
					activeChart = null;
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Settings before and after the application's settings change

		internal void BeforeSettingsChanged()
		{
			values.Clear();
			values.Add(innerPanel.BarDistance);
			values.Add(innerPanel.FirstBar);
		}

		/// <summary>The application's settings changed (style, locale): the chart takes them and keeps its view.</summary>
		internal void ApplySettings()
		{
			if (values.Count == 2)
				innerPanel.BarDistance = (int)values[0];
			ApplyTextSettings();
			RefreshData();
		}

		#endregion
	}
}
