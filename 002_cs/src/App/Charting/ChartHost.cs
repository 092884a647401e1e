/*
 * A chart pane that holds a ChartDataModel, a crosshair renderer and a surface panel docked to
 * fill it. The surface paints the pane and takes the mouse. The model is both the active one and
 * the first entry of the model list. Resizing and RefreshPane mark the active model dirty and
 * invalidate the surface; resizing skips both while LayoutSuspended is set. Drawing changes are
 * passed on to the chart, with a guard against re-entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using interfaces;

namespace App.Charting
{
	partial class ChartHost : UserControl, ILocalizable
	{
		internal ChartHost(ChartControl chartControl)
		{
			// The chart must be set before InitializeComponent, which builds the model from
			// chart.Panel; the resize handler is attached only after the surface exists, because
			// it invalidates it.
			chart = chartControl;
			InitializeComponent();
			CreateSurface();
			this.Font = ChartDefaults.LabelFont;
			this.Resize += new EventHandler(HandleResize);
			// Whatever menu is given to the pane is copied to the surface, which fills the pane
			// and so receives the right clicks.
			this.ContextMenuStripChanged += new EventHandler(HandleContextMenuStripChanged);
			this.SetStyle(ControlStyles.Selectable, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public void Localize(string locale)
		{
			crosshair.Localize(locale);
			surface.Localize(locale);
		}

		private void InitializeComponent()
		{
			components = new Container();
			activeModel = new ChartDataModel(this, chart.Panel);
			dataModels.Add(activeModel);
			crosshair = new CrosshairRenderer(this);
			crosshair.Active = true;
			this.Dock = DockStyle.Top;
			this.Height = 200;
			this.MinimumSize = new System.Drawing.Size(0, 20);
			this.Name = "ChartHost";
		}

		/// <summary>The drawing surface of the pane (it paints the pane and takes the mouse).</summary>
		private void CreateSurface()
		{
			surface = new ChartToolbarPanel(this);
			surface.Dock = DockStyle.Fill;
			this.Controls.Add(surface);
		}

		private void HandleResize(object sender, EventArgs e)
		{
			if (!layoutSuspended)
			{
				// The model is marked dirty before the invalidate, so the repaint that follows
				// recomputes it rather than reusing old layout.
				activeModel.IsDirty = true;
				surface.Invalidate();
			}
		}

		/// <summary>A pane's menu is the menu of its surface.</summary>
		private void HandleContextMenuStripChanged(object sender, EventArgs e)
		{
			surface.ContextMenuStrip = this.ContextMenuStrip;
		}

		#region Properties

		internal ChartControl Chart
		{
			get { return chart; }
		}

		/// <summary>What the pane shows and its scales.</summary>
		internal ChartDataModel Model
		{
			get { return activeModel; }
		}

		internal List<ChartDataModel> Models
		{
			get { return dataModels; }
		}

		internal Control Canvas
		{
			get { return surface; }
		}

		internal ChartToolbarPanel Surface
		{
			get { return surface; }
		}

		internal CrosshairRenderer Crosshair
		{
			get { return crosshair; }
		}

		/// <summary>The pane of the chart's instrument (the first pane).</summary>
		internal bool IsMain
		{
			// A reference comparison: a pane is the main one only if it is the very object the
			// chart holds as MainHost.
			get { return chart.MainHost == this; }
		}

		internal Phase Phase
		{
			get { return phase; }
			set { phase = value; }
		}

		/// <summary>While panes are laid out, resizing does not repaint.</summary>
		internal bool LayoutSuspended
		{
			get { return layoutSuspended; }
			set { layoutSuspended = value; }
		}

		#endregion

		/// <summary>A drawing was made, moved or deleted: the chart's settings changed.</summary>
		internal void OnDrawingChanged(IInteractiveWidget widget)
		{
			// If chart.OnDrawingsChanged leads back into this method, the nested call is dropped
			// instead of recursing; finally clears the flag even when the chart throws.
			if (!updating)
			{
				updating = true;
				try
				{
					chart.OnDrawingsChanged(this, widget);
				}
				finally
				{
					updating = false;
				}
			}
		}

		/// <summary>Repaints the pane.</summary>
		internal void RefreshPane()
		{
			activeModel.IsDirty = true;
			surface.Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			// The container is released only on an explicit Dispose, when disposing is true.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private IContainer components;
		private ChartControl chart;
		private ChartToolbarPanel surface;
		private CrosshairRenderer crosshair;
		private ChartDataModel activeModel;
		private bool layoutSuspended;
		private bool mouseCaptured;
		private bool dragging;
		private bool updating;
		/// <summary>
		/// Two is only the starting capacity; the list grows if more models are added.
		/// </summary>
		private List<ChartDataModel> dataModels = new List<ChartDataModel>(2);
		private Phase phase = Phase.Idle;
		private int hoverIndex = -1;
		private int selectedIndex = -1;
	}
}
