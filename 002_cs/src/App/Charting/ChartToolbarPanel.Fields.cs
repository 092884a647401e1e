/*
 * Holds the state of a custom-drawn chart control: the instrument, data model and painter it
 * shows, plot and scale rectangles, zoom, hover, drag and selection indexes, two menus and four
 * icon buttons. The constructor first runs the designer setup and then switches the control to
 * user painting with double buffering. It wires the mouse, resize, handle-creation and
 * drag-and-drop events to handlers of this class, builds the menus and buttons, and gives the four
 * icon buttons their images, all hidden at first. Localize sets every menu text from resource
 * strings. OnHandleCreated lays the control out before the base class raises HandleCreated.
 */
namespace App.Charting
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Crownwood.DotNetMagic.Controls;
	using guicore.dataview;
	using interfaces;
	using utils.resources;

	internal partial class ChartToolbarPanel : UserControl, ILocalizable
	{
		/// <summary>
		/// HitNone is -1. The other codes are positive and not consecutive.
		/// </summary>
		private const int HitNone = -1;
		private const int HitCode1 = 1;
		private const int HitCode2 = 2;
		private const int HitCode3 = 3;
		private const int HitCode4 = 4;
		private const int HitCode5 = 5;
		private const int HitCode6 = 6;
		private const int HitCode8 = 8;
		private const int HitCode9 = 9;
		private const int HitCode10 = 10;
		private const int HitCode11 = 11;
		private const int HitCode12 = 12;
		private const int HitCode20 = 20;
		private const int HitCode21 = 21;
		private const int HitCode22 = 22;
		private const int HitCode27 = 27;
		private const int DefaultMargin = 10;

		/// <summary>
		/// Item under the mouse pointer, used together with hoverRow and hoverColumn below.
		/// </summary>
		private int hoverIndex;
		private InstrumentItem instrument;
		private ChartDataModel dataModel;
		private ChartPainter painter;
		private string title;
		private EventHandler changedHandler;
		private EventHandler closedHandler;
		private ChartHost chartHost;
		private Rectangle plotBounds;
		private Rectangle scaleBounds;
		private double zoom;
		private string locale;
		private IContainer components;
		internal ButtonWithStyle FirstIconButton;
		internal ButtonWithStyle SecondIconButton;
		internal ButtonWithStyle ThirdIconButton;
		internal ButtonWithStyle FourthIconButton;
		private ContextMenuStrip mainMenu;
		private ToolStripMenuItem mainMenuItem1;
		private ToolStripMenuItem mainMenuItem2;
		private ToolStripMenuItem mainMenuItem3;
		private ToolStripMenuItem mainMenuItem4;
		private ToolStripMenuItem mainMenuItem5;
		private ToolStripMenuItem mainMenuItem6;
		private ToolStripMenuItem mainMenuItem7;
		private ToolStripMenuItem mainMenuItem8;
		private ToolStripMenuItem mainMenuItem9;
		private ToolStripMenuItem mainMenuItem10;
		private ToolStripMenuItem mainMenuItem11;
		private ToolStripMenuItem mainMenuItem12;
		private ToolStripMenuItem mainMenuItem13;
		private ToolStripMenuItem mainMenuItem14;
		private ToolStripMenuItem mainMenuItem15;
		private ClickableContextMenu secondaryMenu;
		private ToolStripMenuItem secondaryMenuItem1;
		private ToolStripMenuItem secondaryMenuItem2;
		private ToolStripMenuItem secondaryMenuItem3;
		private ToolStripMenuItem secondaryMenuItem4;
		private ToolStripMenuItem secondaryMenuItem5;
		private ToolStripMenuItem secondaryMenuItem6;
		private ToolStripMenuItem secondaryMenuItem7;
		private ToolStripMenuItem secondaryMenuItem8;
		private ToolStripMenuItem secondaryMenuItem9;
		private ToolStripMenuItem secondaryMenuItem10;
		private ToolStripMenuItem secondaryMenuItem11;
		private ToolStripMenuItem secondaryMenuItem12;
		private ToolStripMenuItem secondaryMenuItem13;
		private ToolStripMenuItem secondaryMenuItem14;
		private ToolStripMenuItem secondaryMenuItem15;
		private ToolStripMenuItem secondaryMenuItem16;
		private ToolStripMenuItem secondaryMenuItem17;
		private ToolStripMenuItem secondaryMenuItem18;
		private ToolStripMenuItem secondaryMenuItem19;
		private ToolStripMenuItem secondaryMenuItem20;
		/// <summary>
		/// Point.Empty and Rectangle.Empty mean no press and no selection yet.
		/// </summary>
		private Point mouseDownPoint = Point.Empty;
		private Rectangle selectionRect = Rectangle.Empty;
		/// <summary>
		/// Each index below uses -1 for none.
		/// </summary>
		private int dragIndex = -1;
		private int hoverRow = -1;
		private int hoverColumn = -1;
		private int firstVisibleIndex = -1;
		private int lastVisibleIndex = -1;
		private int selectedIndex = -1;
		private Point dragStart = Point.Empty;
		private Point dragEnd = Point.Empty;
		private int capturedIndex = -1;
		/// <summary>
		/// These capacities (3 models, 64 placeables, 4 series) only presize the lists; the lists
		/// grow when more items are added.
		/// </summary>
		private List<ChartDataModel> dataModels = new List<ChartDataModel>(3);
		private double scrollStep = 0.1;
		private int barWidth = 10;
		private int barSpacing = 10;
		/// <summary>
		/// Everything placed on the chart that can be positioned, collected in one list.
		/// </summary>
		private List<IPlaceable> placeables = new List<IPlaceable>(64);
		private List<IndicatorSeriesBase> seriesList = new List<IndicatorSeriesBase>(4);

		internal ChartToolbarPanel(ChartHost host)
		{
			// Runs first, before any style, event or button setup.
			InitializeComponent();
			// The control uses the shared chart label font.
			this.Font = ChartDefaults.LabelFont;
			chartHost = host;
			// UserPaint together with AllPaintingInWmPaint and OptimizedDoubleBuffer makes the
			// control draw everything in one buffered pass, with no separate background erase.
			// ResizeRedraw repaints the whole control on every resize. Selectable lets it receive
			// focus, which mouse-wheel input requires.
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.Selectable, true);
			// All mouse handlers are attached to the control's own events, so every mouse action
			// on the chart surface goes through these methods.
			this.MouseDown += new MouseEventHandler(OnChartMouseDown);
			this.MouseMove += new MouseEventHandler(OnChartMouseMove);
			this.MouseUp += new MouseEventHandler(OnChartMouseUp);
			this.MouseWheel += new MouseEventHandler(OnChartMouseWheel);
			this.MouseDoubleClick += new MouseEventHandler(OnChartMouseDoubleClick);
			this.MouseLeave += new EventHandler(OnChartMouseLeave);
			this.MouseClick += new MouseEventHandler(OnChartMouseClick);
			this.Resize += new EventHandler(OnChartResize);
			// HandleCreated is also handled by the override below. That override calls
			// UpdateLayout before the base method raises the event, so this handler runs on an
			// already laid-out control.
			this.HandleCreated += new EventHandler(OnChartHandleCreated);
			// Menus and buttons are built after the events are wired and before the button images
			// are assigned.
			InitializeMenu();
			InitializeButtons();
			// AllowDrop must be true for the four drag events below to be raised.
			this.AllowDrop = true;
			this.DragEnter += new DragEventHandler(OnChartDragEnter);
			this.DragDrop += new DragEventHandler(OnChartDragDrop);
			this.DragOver += new DragEventHandler(OnChartDragOver);
			this.DragLeave += new EventHandler(OnChartDragLeave);
			// A single ImageConverter turns each embedded GIF into an Image.
			ImageConverter converter = new ImageConverter();
			ThirdIconButton.Image = (Image)ButtonIconGifOne.GetImage(converter);
			// Each button gets its image and is then hidden, so none of the four shows until code
			// elsewhere makes it visible.
			ThirdIconButton.Visible = false;
			SecondIconButton.Image = (Image)ButtonIconGifTwo.GetImage(converter);
			SecondIconButton.Visible = false;
			FirstIconButton.Image = (Image)ButtonIconGifThree.GetImage(converter);
			FirstIconButton.Visible = false;
			FourthIconButton.Image = (Image)ButtonIconGifFour.GetImage(converter);
			FourthIconButton.Visible = false;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			// Layout runs first so the rectangles are set before base.OnHandleCreated raises
			// HandleCreated.
			UpdateLayout();
			base.OnHandleCreated(e);
		}

		public void Localize(string locale)
		{
			// The locale is stored, and each menu text is fetched through ResourceConverter. Items
			// are not assigned in numeric order.
			this.locale = locale;
			mainMenuItem1.Text = ResourceConverter.GetString(StringDecryptor.DecryptString483());
			mainMenuItem2.Text = ResourceConverter.GetString(StringDecryptor.DecryptString484());
			mainMenuItem3.Text = ResourceConverter.GetString(StringDecryptor.DecryptString485());
			mainMenuItem4.Text = ResourceConverter.GetString(StringDecryptor.DecryptString486());
			mainMenuItem6.Text = ResourceConverter.GetString(StringDecryptor.DecryptString487());
			mainMenuItem5.Text = ResourceConverter.GetString(StringDecryptor.DecryptString488());
			mainMenuItem7.Text = ResourceConverter.GetString(StringDecryptor.DecryptString489());
			mainMenuItem9.Text = ResourceConverter.GetString(StringDecryptor.DecryptString304());
			mainMenuItem10.Text = ResourceConverter.GetString(StringDecryptor.DecryptString305());
			mainMenuItem11.Text = ResourceConverter.GetString(StringDecryptor.DecryptString490());
			mainMenuItem12.Text = ResourceConverter.GetString(StringDecryptor.DecryptString491());
			mainMenuItem13.Text = ResourceConverter.GetString(StringDecryptor.DecryptString492());
			mainMenuItem8.Text = ResourceConverter.GetString(StringDecryptor.DecryptString493());
			mainMenuItem14.Text = ResourceConverter.GetString(StringDecryptor.DecryptString306());
			mainMenuItem15.Text = ResourceConverter.GetString(StringDecryptor.DecryptString494());
			// Several secondary items share a text: 2 and 3, 12 and 13, and 6 to 10 with 16 to 20
			// receive the same resource strings in pairs.
			secondaryMenuItem1.Text = ResourceConverter.GetString(StringDecryptor.DecryptString461());
			secondaryMenuItem2.Text = ResourceConverter.GetString(StringDecryptor.DecryptString245());
			secondaryMenuItem3.Text = ResourceConverter.GetString(StringDecryptor.DecryptString245());
			secondaryMenuItem4.Text = ResourceConverter.GetString(StringDecryptor.DecryptString460());
			secondaryMenuItem5.Text = ResourceConverter.GetString(StringDecryptor.DecryptString466());
			secondaryMenuItem6.Text = ResourceConverter.GetString(StringDecryptor.DecryptString468());
			secondaryMenuItem7.Text = ResourceConverter.GetString(StringDecryptor.DecryptString469());
			secondaryMenuItem8.Text = ResourceConverter.GetString(StringDecryptor.DecryptString467());
			secondaryMenuItem9.Text = ResourceConverter.GetString(StringDecryptor.DecryptString470());
			secondaryMenuItem10.Text = ResourceConverter.GetString(StringDecryptor.DecryptString473());
			secondaryMenuItem11.Text = ResourceConverter.GetString(StringDecryptor.DecryptString244());
			secondaryMenuItem12.Text = ResourceConverter.GetString(StringDecryptor.DecryptString465());
			secondaryMenuItem13.Text = ResourceConverter.GetString(StringDecryptor.DecryptString465());
			secondaryMenuItem14.Text = ResourceConverter.GetString(StringDecryptor.DecryptString464());
			secondaryMenuItem15.Text = ResourceConverter.GetString(StringDecryptor.DecryptString384());
			secondaryMenuItem16.Text = ResourceConverter.GetString(StringDecryptor.DecryptString468());
			secondaryMenuItem17.Text = ResourceConverter.GetString(StringDecryptor.DecryptString469());
			secondaryMenuItem18.Text = ResourceConverter.GetString(StringDecryptor.DecryptString467());
			secondaryMenuItem19.Text = ResourceConverter.GetString(StringDecryptor.DecryptString470());
			secondaryMenuItem20.Text = ResourceConverter.GetString(StringDecryptor.DecryptString473());
		}

		protected override void Dispose(bool disposing)
		{
			// Only the component container is disposed here; the base UserControl dispose handles
			// the child controls.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// A static 5-pixel dark-orange pen at alpha 100, created once and shared by every
		/// instance.
		/// </summary>
		private static System.Drawing.Pen symbolTypePen = new Pen(System.Drawing.Color.FromArgb(100, System.Drawing.Color.DarkOrange), 5);

		private delegate void PaintCallback();
	}
}
