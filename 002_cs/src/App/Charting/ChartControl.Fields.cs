namespace App.Charting
{
	using global::Panels;
	using guicore;


	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using interfaces;
	using guicore.hotkeys;
	using utils;
	using utils.resources;
	using controls.settings;
	using utils.settings;
	using guicore.controls.element;

	internal partial class ChartControl : System.Windows.Forms.UserControl, ILocalizable
	{

	    private delegate void UpdateHandler();
	    private delegate void RedrawHandler();
	    private delegate void ActionHandler();
	    private delegate void CellHandler(CacheAccessBinding cell);

					
		internal class StringEventArgs : EventArgs
		{
			string text;

			internal StringEventArgs(string e)
			{
				text = e;
			}
		}
						
	    private LayoutTable layoutTable;
	    private RefreshScheduler refreshScheduler;
	    private List<IWidget> widgets = new List<IWidget>(3);
		private object syncRoot = new object();

		private ChartApplicationPanel hostPanel;

		private IDataCacheAccessControl dataCacheControl;

	    private ContextMenuStrip panelMenu;
	    private ToolStripMenuItem panelMenuItem1, panelMenuItem2, panelMenuItem3, panelMenuItem4, panelMenuItem5, panelMenuItem6;
	    private ToolStripMenuItem menuRootItem;
	    private ToolStripMenuItem chartMenuItem1, chartMenuItem2, chartMenuItem3, chartMenuItem4, chartMenuItem6, chartMenuItem7, chartMenuItem8, chartMenuItem9, chartMenuItem10, chartMenuItem11, chartMenuItem12, chartMenuItem13, chartMenuItem14, chartMenuItem15, chartMenuItem16, chartMenuItem17, chartMenuItem18, chartMenuItem19, chartMenuItem20, chartMenuItem21, chartMenuItem22, chartMenuItem23, chartMenuItem24, chartMenuItem25, chartMenuItem26, chartMenuItem27, chartMenuItem28, chartMenuItem5;
	    private ToolStripSeparator panelMenuSeparator1, panelMenuSeparator2, chartMenuSeparator1, chartMenuSeparator2, chartMenuSeparator3, chartMenuSeparator4;
	    private bool showGrid = true, showCrosshair = true, showLastPrice = true, showInfoBox = true, showVolume, scaleOnLeft;

		private Image image1, image2, image3, image4, image5, image6;
		private static int instanceCount = 0;

		private ChartPanel2 secondaryPanel;

	    private ContextMenuStrip chartMenu;

	    private List<ChartHost> hosts = new List<ChartHost>(2);

		internal DynamicInvoker invoker;
		internal DynamicInvoker DynamicInvoker = new DynamicInvoker(1, -1, false);

		private ChartPanel innerPanel;

		private List<double> values = new List<double>(4);

		private int refreshDelay = 333;

		public EventHandler DataChanged;
		public EventHandler SettingsChanged;

		private Hashtable lookupTable = new Hashtable();

		private string currentLocale;
		private bool autoScroll = true;
		private bool showOrders = true;
		private bool showPositions = true;
		private List<ChartPainter> painters;

		private int chartPeriod = int.MinValue;
		private int chartBasePeriod = int.MinValue;

		private System.Collections.Specialized.OrderedDictionary auxTable = new System.Collections.Specialized.OrderedDictionary(2);
		internal int gridSpacing = 2;

		private bool antiAlias = true;
		public static ChartTextSettings defaultStyle = new ChartTextSettings();
		FloatingChartForm floatingForm;
		private int chartType = -1;

		private EventHandler attachedHandler;
		private ChartDrawState drawState;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Timer updateTimer;

		public ChartControl(ChartApplicationPanel chartPanel, IDataCacheAccessControl mainDataControl)
		{

			hostPanel = chartPanel;

			// make main objects
			refreshScheduler = new RefreshScheduler(this);
			drawState = new ChartDrawState(this);
			secondaryPanel = new ChartPanel2(this);

			// caching
			dataCacheControl = mainDataControl;
			SetupCaching();
			ConnectDataCache(mainDataControl);

			Dock = DockStyle.Fill;
		    Font = ChartDefaults.LabelFont;

		    InitializeComponent();
		    SetStyle(ControlStyles.ResizeRedraw, true);
			RegisterDataControl(mainDataControl);
			FinishInitialization();
		}

	    public void Localize(string locale)
		{
			currentLocale = locale;
			if (refreshScheduler != null)
				refreshScheduler.Localize(locale);
			if (secondaryPanel != null)
				secondaryPanel.Localize(locale);
			foreach (ChartHost host in hosts)
				host.Localize(locale);
			HotKeys.Instance.Localize(locale);
			
			// Localize menu items 
			
			chartMenuItem28.Text = ResourceConverter.GetString(StringDecryptor.DecryptString047());
			chartMenuItem1.Text = ResourceConverter.GetString(StringDecryptor.DecryptString215());
			chartMenuItem16.Text = ResourceConverter.GetString(StringDecryptor.DecryptString005());
			chartMenuItem17.Text = ResourceConverter.GetString(StringDecryptor.DecryptString006());
			chartMenuItem2.Text = ResourceConverter.GetString(StringDecryptor.DecryptString216());
			chartMenuItem3.Text = ResourceConverter.GetString(StringDecryptor.DecryptString217());
			chartMenuItem4.Text = ResourceConverter.GetString(StringDecryptor.DecryptString218());
			chartMenuItem6.Text = ResourceConverter.GetString(StringDecryptor.DecryptString219());
			chartMenuItem7.Text = ResourceConverter.GetString(StringDecryptor.DecryptString112());
			chartMenuItem21.Text = ResourceConverter.GetString(StringDecryptor.DecryptString220());
			chartMenuItem8.Text = ResourceConverter.GetString(StringDecryptor.DecryptString221());
			chartMenuItem9.Text = ResourceConverter.GetString(StringDecryptor.DecryptString222());
			chartMenuItem10.Text = ResourceConverter.GetString(StringDecryptor.DecryptString223());
			chartMenuItem11.Text = ResourceConverter.GetString(StringDecryptor.DecryptString224());
			chartMenuItem12.Text = ResourceConverter.GetString(StringDecryptor.DecryptString225());
			chartMenuItem13.Text = ResourceConverter.GetString(StringDecryptor.DecryptString226());
			chartMenuItem14.Text = ResourceConverter.GetString(StringDecryptor.DecryptString227());
			chartMenuItem18.Text = ResourceConverter.GetString(StringDecryptor.DecryptString228());
			chartMenuItem19.Text = ResourceConverter.GetString(StringDecryptor.DecryptString229());
			chartMenuItem20.Text = ResourceConverter.GetString(StringDecryptor.DecryptString230());
			chartMenuItem15.Text = ResourceConverter.GetString(StringDecryptor.DecryptString231());
			chartMenuItem22.Text = ResourceConverter.GetString(StringDecryptor.DecryptString232());
			chartMenuItem23.Text = ResourceConverter.GetString(StringDecryptor.DecryptString233());
			chartMenuItem24.Text = ResourceConverter.GetString(StringDecryptor.DecryptString234());
			chartMenuItem25.Text = ResourceConverter.GetString(StringDecryptor.DecryptString235());
			chartMenuItem26.Text = ResourceConverter.GetString(StringDecryptor.DecryptString236());
			chartMenuItem27.Text = ResourceConverter.GetString(StringDecryptor.DecryptString237());
			chartMenuItem5.Text = ResourceConverter.GetString(StringDecryptor.DecryptString238());
			GuiCore.LocalizeMenu(chartMenuItem5.DropDownItems, locale);
			menuRootItem.Text = ResourceConverter.GetString(StringDecryptor.DecryptString239());
			panelMenuItem1.Text = ResourceConverter.GetString(StringDecryptor.DecryptString240());
			panelMenuItem4.Text = ResourceConverter.GetString(StringDecryptor.DecryptString241());
			panelMenuItem5.Text = ResourceConverter.GetString(StringDecryptor.DecryptString242());
			panelMenuItem2.Text = ResourceConverter.GetString(StringDecryptor.DecryptString217());
			panelMenuItem3.Text = ResourceConverter.GetString(StringDecryptor.DecryptString237());
			panelMenuItem6.Text = ResourceConverter.GetString(StringDecryptor.DecryptString229());
		}
						
		public override Color BackColor
		{
			get { return base.BackColor; }
		}

	    public override Color ForeColor
		{
			get { return base.ForeColor; }
		}

	    public override string ToString()
		{
			return StringDecryptor.DecryptString196();
		}
	}
}
