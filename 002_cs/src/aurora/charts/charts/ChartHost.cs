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
			chart = chartControl;
			InitializeComponent();
			CreateToolbar();
			this.Font = ChartDefaults.LabelFont;
			this.Resize += new EventHandler(HandleResize);
			this.ContextMenuStripChanged += new EventHandler(HandleContextMenuStripChanged);
			this.SetStyle(ControlStyles.Selectable, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public void Localize(string locale)
		{
			crosshair.Localize(locale);
			toolbar.Localize(locale);
		}

		private IContainer components;
		private ChartControl chart;
		private ChartToolbarPanel toolbar;
		private CrosshairRenderer crosshair;
		private ChartDataModel activeModel;
		private bool layoutSuspended;
		private bool mouseCaptured;
		private bool dragging;
		private bool updating;
		private List<ChartDataModel> dataModels = new List<ChartDataModel>(2);
		private Phase phase = Phase.Idle;
		private int hoverIndex = -1;
		private int selectedIndex = -1;
	}
}
