namespace App.Charting
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using core.interfaces;
	using Crownwood.DotNetMagic.Controls;
	using utils.resources;

	/// <summary>
	/// The surface of a chart pane: it paints the pane (series, drawings, price scale, title, crosshair) and takes
	/// the mouse: it picks and drags drawings, places new ones, scrolls the bars, stretches the scale, and opens
	/// the pane's menus (the scale menu on the scale, the object menu on a drawing, the chart menu elsewhere).
	/// </summary>
	internal partial class ChartToolbarPanel
	{
		private ContextMenuStrip paneMenu;
		private IInteractiveWidget capturedWidget;
		private IInteractiveWidget creatingWidget;
		private IInteractiveWidget menuWidget;
		private Point mousePoint = new Point(-1, -1);

		#region Initialisation

		private void InitializeComponent()
		{
			components = new Container();
			FirstIconButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			SecondIconButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			ThirdIconButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			FourthIconButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			mainMenu = new ContextMenuStrip(components);
			secondaryMenu = new ClickableContextMenu(components);
			SuspendLayout();
			foreach (ButtonWithStyle button in new ButtonWithStyle[] { FirstIconButton, SecondIconButton, ThirdIconButton, FourthIconButton })
			{
				button.Size = new Size(13, 13);
				button.FlatStyle = FlatStyle.Flat;
				button.FlatAppearance.BorderSize = 0;
				button.TabStop = false;
				button.BackColor = Color.Transparent;
				Controls.Add(button);
			}
			Name = "ChartToolbarPanel";
			ResumeLayout(false);
		}

		/// <summary>The scale menu and the object menu.</summary>
		private void InitializeMenu()
		{
			ToolStripMenuItem[] mainItems = new ToolStripMenuItem[15];
			for (int i = 0; i < mainItems.Length; i++)
			{
				mainItems[i] = new ToolStripMenuItem();
			}
			mainMenuItem1 = mainItems[0];
			mainMenuItem2 = mainItems[1];
			mainMenuItem3 = mainItems[2];
			mainMenuItem4 = mainItems[3];
			mainMenuItem5 = mainItems[4];
			mainMenuItem6 = mainItems[5];
			mainMenuItem7 = mainItems[6];
			mainMenuItem8 = mainItems[7];
			mainMenuItem9 = mainItems[8];
			mainMenuItem10 = mainItems[9];
			mainMenuItem11 = mainItems[10];
			mainMenuItem12 = mainItems[11];
			mainMenuItem13 = mainItems[12];
			mainMenuItem14 = mainItems[13];
			mainMenuItem15 = mainItems[14];
			mainMenuItem1.Click += new EventHandler(OnAutoScaleClick);
			mainMenuItem2.Click += new EventHandler(OnFitScaleClick);
			mainMenuItem3.Click += new EventHandler(OnInvertScaleClick);
			mainMenuItem4.Click += new EventHandler(OnInfoBoxClick);
			mainMenuItem5.Click += new EventHandler(OnScaleRightClick);
			mainMenuItem6.Click += new EventHandler(OnScaleLeftClick);
			mainMenuItem7.Click += new EventHandler(OnLastPriceClick);
			mainMenuItem8.Click += new EventHandler(OnHighLowClick);
			mainMenuItem9.Click += new EventHandler(OnZoomInClick);
			mainMenuItem10.Click += new EventHandler(OnZoomOutClick);
			mainMenuItem11.Click += new EventHandler(OnStretchScaleClick);
			mainMenuItem12.Click += new EventHandler(OnCompressScaleClick);
			mainMenuItem13.Click += new EventHandler(OnFitScaleClick);
			mainMenuItem14.Click += new EventHandler(OnAutoScrollClick);
			mainMenuItem15.Click += new EventHandler(OnCopyPriceClick);
			mainMenu.Items.AddRange(new ToolStripItem[] { mainMenuItem1, mainMenuItem2, mainMenuItem3, mainMenuItem13, new ToolStripSeparator(), mainMenuItem11, mainMenuItem12, new ToolStripSeparator(), mainMenuItem5, mainMenuItem6, new ToolStripSeparator(), mainMenuItem7, mainMenuItem8, mainMenuItem4, new ToolStripSeparator(), mainMenuItem9, mainMenuItem10, mainMenuItem14, new ToolStripSeparator(), mainMenuItem15 });
			mainMenu.Opening += new CancelEventHandler(OnMainMenuOpening);

			ToolStripMenuItem[] objectItems = new ToolStripMenuItem[20];
			for (int i = 0; i < objectItems.Length; i++)
			{
				objectItems[i] = new ToolStripMenuItem();
			}
			secondaryMenuItem1 = objectItems[0];
			secondaryMenuItem2 = objectItems[1];
			secondaryMenuItem3 = objectItems[2];
			secondaryMenuItem4 = objectItems[3];
			secondaryMenuItem5 = objectItems[4];
			secondaryMenuItem6 = objectItems[5];
			secondaryMenuItem7 = objectItems[6];
			secondaryMenuItem8 = objectItems[7];
			secondaryMenuItem9 = objectItems[8];
			secondaryMenuItem10 = objectItems[9];
			secondaryMenuItem11 = objectItems[10];
			secondaryMenuItem12 = objectItems[11];
			secondaryMenuItem13 = objectItems[12];
			secondaryMenuItem14 = objectItems[13];
			secondaryMenuItem15 = objectItems[14];
			secondaryMenuItem16 = objectItems[15];
			secondaryMenuItem17 = objectItems[16];
			secondaryMenuItem18 = objectItems[17];
			secondaryMenuItem19 = objectItems[18];
			secondaryMenuItem20 = objectItems[19];
			// the object menu stays open on a click (ClickableContextMenu): every command closes it
			foreach (ToolStripMenuItem item in objectItems)
			{
				if (item != secondaryMenuItem5 && item != secondaryMenuItem15)
				{
					item.Click += new EventHandler(OnObjectMenuItemClick);
				}
			}
			secondaryMenuItem1.Click += new EventHandler(OnObjectSettingsClick);
			secondaryMenuItem2.Click += new EventHandler(OnObjectDeleteClick);
			secondaryMenuItem3.Click += new EventHandler(OnIndicatorDeleteClick);
			secondaryMenuItem4.Click += new EventHandler(OnObjectLockClick);
			secondaryMenuItem11.Click += new EventHandler(OnObjectColorClick);
			secondaryMenuItem12.Click += new EventHandler(OnObjectHideClick);
			secondaryMenuItem13.Click += new EventHandler(OnIndicatorHideClick);
			secondaryMenuItem14.Click += new EventHandler(OnObjectToFrontClick);
			ToolStripMenuItem[] widths = new ToolStripMenuItem[] { secondaryMenuItem6, secondaryMenuItem7, secondaryMenuItem8, secondaryMenuItem9, secondaryMenuItem10 };
			ToolStripMenuItem[] borders = new ToolStripMenuItem[] { secondaryMenuItem16, secondaryMenuItem17, secondaryMenuItem18, secondaryMenuItem19, secondaryMenuItem20 };
			for (int i = 0; i < widths.Length; i++)
			{
				widths[i].Tag = i + 1;
				widths[i].Click += new EventHandler(OnObjectWidthClick);
				borders[i].Tag = i + 1;
				borders[i].Click += new EventHandler(OnObjectBorderClick);
			}
			secondaryMenuItem5.DropDownItems.AddRange(widths);
			secondaryMenuItem15.DropDownItems.AddRange(borders);
			secondaryMenu.Items.AddRange(new ToolStripItem[] { secondaryMenuItem1, new ToolStripSeparator(), secondaryMenuItem11, secondaryMenuItem5, secondaryMenuItem15, secondaryMenuItem4, secondaryMenuItem14, new ToolStripSeparator(), secondaryMenuItem12, secondaryMenuItem13, secondaryMenuItem2, secondaryMenuItem3 });
		}

		/// <summary>The buttons of an indicator pane: minimize, maximize, close, restore.</summary>
		private void InitializeButtons()
		{
			FirstIconButton.Click += new EventHandler(OnMinimizePaneClick);
			SecondIconButton.Click += new EventHandler(OnMaximizePaneClick);
			ThirdIconButton.Click += new EventHandler(OnClosePaneClick);
			FourthIconButton.Click += new EventHandler(OnRestorePaneClick);
		}

		#endregion

		#region Layout

		/// <summary>Splits the surface into the plot and the price scale (on the side the chart puts it) and places the pane buttons.</summary>
		internal void UpdateLayout()
		{
			if (chartHost == null || chartHost.Chart == null)
			{
				return;
			}
			dataModel = chartHost.Model;
			int scaleWidth = chartHost.Chart.ScaleWidth;
			bool left = chartHost.Chart.ScaleOnLeft;
			int width = Math.Max(1, ClientSize.Width - scaleWidth);
			int height = Math.Max(1, ClientSize.Height - 1);
			plotBounds = new Rectangle(left ? scaleWidth : 0, 1, width, Math.Max(1, height - 2));
			scaleBounds = new Rectangle(left ? 0 : width, 0, scaleWidth, height);
			int x = plotBounds.Right - 16;
			bool main = chartHost.IsMain;
			bool shrunk = chartHost.Chart.IsPaneChanged(chartHost);
			foreach (ButtonWithStyle button in new ButtonWithStyle[] { ThirdIconButton, SecondIconButton, FirstIconButton, FourthIconButton })
			{
				bool visible = !main && (button == FourthIconButton ? shrunk : (button == ThirdIconButton || !shrunk));
				button.Visible = visible;
				if (visible)
				{
					button.Location = new Point(x, 2);
					x -= 15;
				}
			}
		}

		internal Rectangle PlotBounds
		{
			get { return plotBounds; }
		}

		internal Rectangle ScaleBounds
		{
			get { return scaleBounds; }
		}

		/// <summary>The menu of the pane (the chart menu, or the menu of an indicator pane).</summary>
		protected override void OnContextMenuStripChanged(EventArgs e)
		{
			if (ContextMenuStrip != null)
			{
				paneMenu = ContextMenuStrip;
				ContextMenuStrip = null;
			}
			base.OnContextMenuStripChanged(e);
		}

		/// <summary>The surface opens its menus itself (ShowMenu): the context-menu message does not go on to the menus of its parents.</summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg != 0x007B) // WM_CONTEXTMENU
				base.WndProc(ref m);
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			Render(e.Graphics);
		}

		/// <summary>Paints the pane (on the screen, or into a picture of the chart).</summary>
		internal void Render(Graphics g)
		{
			ChartControl chart = chartHost.Chart;
			dataModel = chartHost.Model;
			painter = dataModel.MainWidget as ChartPainter;
			UpdateLayout();
			g.Clear(chart.ChartBackColor);
			dataModel.UpdateScale(plotBounds);
			if (chart.AntiAlias)
			{
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			}
			dataModel.Paint(g, plotBounds);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			dataModel.Scale.SetColors(chart.ChartForeColor, Color.Gray);
			dataModel.Scale.Paint(g, scaleBounds, Font, chart.ScaleOnLeft, painter != null ? painter.LabelColor : Color.Gray);
			PaintTitle(g);
			if (!dataModel.IsLoaded)
			{
				PaintMessage(g, chart.StatusText);
			}
			if (chart.CrosshairHost == chartHost)
			{
				chartHost.Crosshair.Paint(g, plotBounds, scaleBounds, chart.ScaleOnLeft, mousePoint, dataModel);
				if (chartHost.IsMain)
				{
					chart.InfoPanel.Paint(g, plotBounds, dataModel, mousePoint, Font);
				}
			}
			else if (chart.CrosshairX >= 0)
			{
				chartHost.Crosshair.PaintVertical(g, plotBounds, chart.CrosshairX, dataModel);
			}
			if (dragIndex >= 0)
			{
				g.DrawRectangle(symbolTypePen, plotBounds.Left + 2, plotBounds.Top + 2, plotBounds.Width - 5, plotBounds.Height - 5);
			}
			g.DrawLine(Pens.Gray, 0, ClientSize.Height - 1, ClientSize.Width, ClientSize.Height - 1);
		}

		/// <summary>Title of the pane: the series shown and their values at the bar under the crosshair (or the last bar).</summary>
		private void PaintTitle(Graphics g)
		{
			ChartControl chart = chartHost.Chart;
			int bar = chart.CrosshairX >= 0 ? (int)Math.Round(dataModel.XToIndex(chart.CrosshairX)) : -1;
			float x = plotBounds.Left + DefaultMargin / 2;
			float y = plotBounds.Top + 1;
			using (SolidBrush brush = new SolidBrush(chart.ChartForeColor))
			{
				foreach (IWidget widget in dataModel.Widgets)
				{
					title = widget.Caption;
					SizeF size = g.MeasureString(title, Font);
					g.DrawString(title, Font, brush, x, y);
					x += size.Width + 4;
				}
				foreach (IInteractiveWidget widget in dataModel.InteractiveWidgets)
				{
					ChartIndicatorView view = widget as ChartIndicatorView;
					if (view == null)
					{
						continue;
					}
					int index = bar >= 0 ? bar : view.Painter.SeriesData.SeriesLength - 1;
					double value = view.GetValue(index);
					string text = view.Caption + ": " + (ChartPainter.IsValue(value) ? dataModel.FormatValue(value) : "-");
					using (SolidBrush line = new SolidBrush(ChartDefaults.ReadableOn(view.Color, chart.ChartBackColor)))
					{
						g.DrawString(text, Font, line, x, y);
					}
					x += g.MeasureString(text, Font).Width + 4;
				}
			}
		}

		/// <summary>A message in the middle of the plot (loading, no data).</summary>
		private void PaintMessage(Graphics g, string message)
		{
			if (string.IsNullOrEmpty(message))
			{
				return;
			}
			SizeF size = g.MeasureString(message, Font);
			using (SolidBrush brush = new SolidBrush(chartHost.Chart.ChartForeColor))
			{
				g.DrawString(message, Font, brush, plotBounds.Left + (plotBounds.Width - size.Width) / 2, plotBounds.Top + (plotBounds.Height - size.Height) / 2);
			}
		}

		#endregion

		#region Mouse

		/// <summary>Starts drawing a new object with the tool the chart has armed.</summary>
		private bool StartDrawing(MouseEventArgs e)
		{
			ChartControl chart = chartHost.Chart;
			IInteractiveWidget widget = chart.DrawState.CreateWidget(chartHost);
			if (widget == null)
			{
				return false;
			}
			chart.SelectWidget(null);
			widget.OnMouseDown(e);
			if (widget.IsCreating)
			{
				creatingWidget = widget;
			}
			else
			{
				FinishDrawing(widget);
			}
			return true;
		}

		private void FinishDrawing(IInteractiveWidget widget)
		{
			creatingWidget = null;
			chartHost.Chart.DrawState.Disarm();
			chartHost.Chart.SelectWidget(widget);
			chartHost.OnDrawingChanged(widget);
		}

		private void OnChartMouseDown(object sender, MouseEventArgs e)
		{
			Focus();
			mouseDownPoint = e.Location;
			dragStart = e.Location;
			ChartControl chart = chartHost.Chart;
			if (creatingWidget != null)
			{
				creatingWidget.OnMouseDown(e);
				if (!creatingWidget.IsCreating)
				{
					FinishDrawing(creatingWidget);
				}
				Invalidate();
				return;
			}
			if (e.Button == MouseButtons.Left && chart.DrawState.ActiveTool != null && plotBounds.Contains(e.Location))
			{
				StartDrawing(e);
				Invalidate();
				return;
			}
			if (scaleBounds.Contains(e.Location))
			{
				if (e.Button == MouseButtons.Left)
				{
					chartHost.Phase = Phase.Scaling;
				}
				return;
			}
			IInteractiveWidget hit = dataModel != null ? dataModel.HitTest(e.Location) : null;
			menuWidget = hit;
			chart.SelectWidget(hit);
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			if (hit != null && hit.OnMouseDown(e))
			{
				capturedWidget = hit;
				capturedIndex = dataModel.InteractiveWidgets.IndexOf(hit);
				chartHost.Phase = Phase.Moving;
			}
			else
			{
				chartHost.Phase = Phase.Scrolling;
			}
			Invalidate();
		}

		private void OnChartMouseMove(object sender, MouseEventArgs e)
		{
			ChartControl chart = chartHost.Chart;
			mousePoint = e.Location;
			dragEnd = e.Location;
			if (creatingWidget != null)
			{
				creatingWidget.OnMouseMove(e);
			}
			else if (chartHost.Phase == Phase.Moving && capturedWidget != null)
			{
				capturedWidget.OnMouseMove(e);
			}
			else if (chartHost.Phase == Phase.Scrolling)
			{
				int barDistance = Math.Max(1, chart.Panel.BarDistance);
				int bars = (dragStart.X - e.X) / barDistance;
				if (bars != 0)
				{
					chart.Panel.ScrollBars(bars);
					dragStart.X -= bars * barDistance;
				}
				if (!dataModel.Scale.AutoScale && e.Y != dragStart.Y)
				{
					dataModel.Scale.Shift(e.Y - dragStart.Y);
					dragStart.Y = e.Y;
				}
				chart.RefreshChart();
			}
			else if (chartHost.Phase == Phase.Scaling)
			{
				if (e.Y != dragStart.Y)
				{
					dataModel.Scale.Zoom(Math.Max(0.5, Math.Min(2.0, 1 + (e.Y - dragStart.Y) * 0.01)));
					dragStart = e.Location;
				}
			}
			else
			{
				IInteractiveWidget hit = plotBounds.Contains(e.Location) ? dataModel.HitTest(e.Location) : null;
				hoverIndex = hit != null ? dataModel.InteractiveWidgets.IndexOf(hit) : -1;
				chart.InfoPanel.Hover = hit;
				if (scaleBounds.Contains(e.Location))
				{
					Cursor = Cursors.SizeNS;
				}
				else if (chart.DrawState.ActiveTool != null)
				{
					Cursor = Cursors.Cross;
				}
				else
				{
					Cursor = hit != null && !(hit is BarSeries || hit is ChartCandleView || hit is LineSeries || hit is AreaSeries || hit is DotSeries || hit is StepSeries) ? Cursors.Hand : Cursors.Default;
				}
			}
			chart.SetCrosshair(plotBounds.Contains(e.Location) ? chartHost : null, e.X);
		}

		private void OnChartMouseUp(object sender, MouseEventArgs e)
		{
			ChartControl chart = chartHost.Chart;
			if (creatingWidget != null)
			{
				creatingWidget.OnMouseUp(e);
				if (!creatingWidget.IsCreating)
				{
					FinishDrawing(creatingWidget);
				}
				Invalidate();
				return;
			}
			if (capturedWidget != null)
			{
				capturedWidget.OnMouseUp(e);
				if (dragStart != mouseDownPoint || e.Location != mouseDownPoint)
				{
					chartHost.OnDrawingChanged(capturedWidget);
				}
				capturedWidget = null;
				capturedIndex = -1;
			}
			chartHost.Phase = Phase.Idle;
			if (e.Button == MouseButtons.Right)
			{
				ShowMenu(e.Location);
			}
			Invalidate();
		}

		/// <summary>The scale menu on the scale, the object menu on a drawing or series, else the pane's menu.</summary>
		private void ShowMenu(Point location)
		{
			if (scaleBounds.Contains(location))
			{
				mainMenu.Show(this, location);
			}
			else if (menuWidget != null)
			{
				PrepareObjectMenu(menuWidget);
				secondaryMenu.Show(this, location);
			}
			else if (paneMenu != null)
			{
				chartHost.Chart.MenuHost = chartHost;
				paneMenu.Show(this, location);
			}
		}

		private void OnChartMouseWheel(object sender, MouseEventArgs e)
		{
			ChartControl chart = chartHost.Chart;
			int notches = e.Delta / 120;
			if ((ModifierKeys & Keys.Control) != 0)
			{
				for (int i = 0; i < Math.Abs(notches); i++)
				{
					chart.Panel.Zoom(notches > 0);
				}
			}
			else
			{
				int bars = Math.Max(1, (int)(chart.Panel.VisibleBarCount * scrollStep));
				chart.Panel.ScrollBars(-notches * bars);
			}
			chart.RefreshChart();
		}

		private void OnChartMouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (creatingWidget != null)
			{
				return;
			}
			if (scaleBounds.Contains(e.Location))
			{
				dataModel.AutoScale = true;
				Invalidate();
				return;
			}
			IInteractiveWidget hit = dataModel.HitTest(e.Location);
			if (hit != null && !(hit is ChartSeriesView))
			{
				chartHost.Chart.ShowSettingsDialog(hit);
			}
		}

		private void OnChartMouseLeave(object sender, EventArgs e)
		{
			mousePoint = new Point(-1, -1);
			chartHost.Chart.SetCrosshair(null, -1);
		}

		private void OnChartMouseClick(object sender, MouseEventArgs e)
		{
			selectedIndex = chartHost.Chart.SelectedWidget != null ? dataModel.InteractiveWidgets.IndexOf(chartHost.Chart.SelectedWidget) : -1;
		}

		private void OnChartResize(object sender, EventArgs e)
		{
			UpdateLayout();
			Invalidate();
		}

		private void OnChartHandleCreated(object sender, EventArgs e)
		{
			firstVisibleIndex = chartHost.Chart.Panel.VisibleFrom;
			lastVisibleIndex = chartHost.Chart.Panel.VisibleTo;
		}

		/// <summary>Escape stops a drawing being made.</summary>
		internal bool CancelDrawing()
		{
			if (creatingWidget == null)
			{
				return false;
			}
			IInteractiveWidget widget = creatingWidget;
			creatingWidget = null;
			dataModel.RemoveInteractive(widget);
			chartHost.Chart.DrawState.Disarm();
			Invalidate();
			return true;
		}

		#endregion

		#region Drag and drop: an instrument from a table, an indicator from the indicator panel

		private void OnChartDragEnter(object sender, DragEventArgs e)
		{
			OnChartDragOver(sender, e);
		}

		private void OnChartDragOver(object sender, DragEventArgs e)
		{
			e.Effect = e.Data.GetDataPresent(typeof(DraggedArgs)) || e.Data.GetDataPresent(typeof(string)) ? DragDropEffects.Copy : DragDropEffects.None;
			int target = e.Effect != DragDropEffects.None ? 1 : -1;
			if (target != dragIndex)
			{
				dragIndex = target;
				Invalidate();
			}
		}

		private void OnChartDragDrop(object sender, DragEventArgs e)
		{
			dragIndex = -1;
			Invalidate();
			DraggedArgs args = e.Data.GetData(typeof(DraggedArgs)) as DraggedArgs;
			if (args != null)
			{
				guicore.controls.element.ITableItem item = guicore.GuiCore.GetFirstItem(args);
				if (item != null && item.Instrument != null)
				{
					instrument = new guicore.dataview.InstrumentItem(item.Instrument, chartHost.Chart.ControlPoint);
					chartHost.Chart.ChangeSymbolFromPanel(item.Instrument.Name);
				}
				return;
			}
			string name = e.Data.GetData(typeof(string)) as string;
			if (!string.IsNullOrEmpty(name))
			{
				chartHost.Chart.AddIndicator(name, null, chartHost);
			}
		}

		private void OnChartDragLeave(object sender, EventArgs e)
		{
			dragIndex = -1;
			Invalidate();
		}

		#endregion

		#region Scale menu

		private void OnMainMenuOpening(object sender, CancelEventArgs e)
		{
			ChartControl chart = chartHost.Chart;
			mainMenuItem1.Checked = dataModel.Scale.AutoScale;
			mainMenuItem3.Checked = dataModel.Scale.Inverted;
			mainMenuItem4.Checked = chart.InfoPanel.Enabled;
			mainMenuItem5.Checked = !chart.ScaleOnLeft;
			mainMenuItem6.Checked = chart.ScaleOnLeft;
			ChartPainter main = chart.PricePainter;
			mainMenuItem7.Checked = main != null && main.ShowLabels;
			mainMenuItem8.Checked = main != null && main.ShowHighLow;
			mainMenuItem9.Enabled = chart.Panel.CanZoomIn;
			mainMenuItem10.Enabled = chart.Panel.CanZoomOut;
			mainMenuItem14.Checked = chart.Panel.AutoScroll;
		}

		private void OnAutoScaleClick(object sender, EventArgs e)
		{
			dataModel.AutoScale = !dataModel.Scale.AutoScale;
			Invalidate();
		}

		private void OnFitScaleClick(object sender, EventArgs e)
		{
			dataModel.AutoScale = true;
			Invalidate();
		}

		private void OnInvertScaleClick(object sender, EventArgs e)
		{
			dataModel.Scale.Inverted = !dataModel.Scale.Inverted;
			Invalidate();
		}

		private void OnInfoBoxClick(object sender, EventArgs e)
		{
			chartHost.Chart.InfoPanel.Enabled = !chartHost.Chart.InfoPanel.Enabled;
			chartHost.Chart.RefreshChart();
		}

		private void OnScaleRightClick(object sender, EventArgs e)
		{
			chartHost.Chart.ScaleOnLeft = false;
		}

		private void OnScaleLeftClick(object sender, EventArgs e)
		{
			chartHost.Chart.ScaleOnLeft = true;
		}

		private void OnLastPriceClick(object sender, EventArgs e)
		{
			ChartPainter main = chartHost.Chart.PricePainter;
			if (main != null)
			{
				main.ShowLabels = !main.ShowLabels;
				chartHost.Chart.RefreshChart();
			}
		}

		private void OnHighLowClick(object sender, EventArgs e)
		{
			ChartPainter main = chartHost.Chart.PricePainter;
			if (main != null)
			{
				main.ShowHighLow = !main.ShowHighLow;
				chartHost.Chart.RefreshChart();
			}
		}

		private void OnZoomInClick(object sender, EventArgs e)
		{
			chartHost.Chart.Zoom(true);
		}

		private void OnZoomOutClick(object sender, EventArgs e)
		{
			chartHost.Chart.Zoom(false);
		}

		private void OnStretchScaleClick(object sender, EventArgs e)
		{
			zoom = 0.8;
			dataModel.Scale.Zoom(zoom);
			Invalidate();
		}

		private void OnCompressScaleClick(object sender, EventArgs e)
		{
			zoom = 1.25;
			dataModel.Scale.Zoom(zoom);
			Invalidate();
		}

		private void OnAutoScrollClick(object sender, EventArgs e)
		{
			chartHost.Chart.AutoScroll = !chartHost.Chart.Panel.AutoScroll;
		}

		/// <summary>Copies the price at the point where the menu was opened.</summary>
		private void OnCopyPriceClick(object sender, EventArgs e)
		{
			Clipboard.SetText(dataModel.FormatValue(dataModel.YToPrice(mouseDownPoint.Y)));
		}

		#endregion

		#region Object menu

		/// <summary>Shows the items that apply to the object: drawings can be locked, coloured, hidden, deleted; indicator lines removed or hidden.</summary>
		private void PrepareObjectMenu(IInteractiveWidget widget)
		{
			bool drawing = widget.Settings is SettingsBase;
			bool indicator = widget is ChartIndicatorView;
			bool series = widget is BarSeries || widget is ChartCandleView || widget is LineSeries || widget is AreaSeries || widget is DotSeries || widget is StepSeries;
			secondaryMenuItem1.Enabled = widget.Settings != null || indicator;
			secondaryMenuItem2.Visible = drawing;
			secondaryMenuItem3.Visible = indicator;
			secondaryMenuItem4.Visible = widget is ChannelIndicator || widget is PolylineIndicator;
			secondaryMenuItem4.Checked = (widget is ChannelIndicator && ((ChannelIndicator)widget).Locked) || (widget is PolylineIndicator && ((PolylineIndicator)widget).Locked);
			secondaryMenuItem5.Visible = drawing || indicator;
			secondaryMenuItem11.Visible = drawing || indicator;
			secondaryMenuItem12.Visible = drawing;
			secondaryMenuItem13.Visible = indicator;
			secondaryMenuItem14.Visible = drawing;
			secondaryMenuItem15.Visible = widget.Settings is FontSettings;
			secondaryMenuItem1.Visible = drawing || indicator || series;
		}

		private void OnObjectMenuItemClick(object sender, EventArgs e)
		{
			secondaryMenu.Close();
		}

		private void OnObjectSettingsClick(object sender, EventArgs e)
		{
			if (menuWidget != null)
			{
				chartHost.Chart.ShowSettingsDialog(menuWidget);
			}
		}

		private void OnObjectDeleteClick(object sender, EventArgs e)
		{
			if (menuWidget != null)
			{
				chartHost.Chart.DeleteWidget(chartHost, menuWidget);
			}
		}

		private void OnIndicatorDeleteClick(object sender, EventArgs e)
		{
			ChartIndicatorView view = menuWidget as ChartIndicatorView;
			if (view != null)
			{
				chartHost.Chart.RemoveIndicator(view.Painter);
			}
		}

		private void OnObjectLockClick(object sender, EventArgs e)
		{
			ChannelIndicator channel = menuWidget as ChannelIndicator;
			if (channel != null)
			{
				channel.Locked = !channel.Locked;
			}
			PolylineIndicator polyline = menuWidget as PolylineIndicator;
			if (polyline != null)
			{
				polyline.Locked = !polyline.Locked;
			}
		}

		private void OnObjectColorClick(object sender, EventArgs e)
		{
			SettingsBase settings = menuWidget != null ? menuWidget.Settings as SettingsBase : null;
			ChartIndicatorView view = menuWidget as ChartIndicatorView;
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = settings != null ? settings.GetLineColor() : (view != null ? view.Color : Color.Black);
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				if (settings != null)
				{
					settings.SetLineColor(dialog.Color);
				}
				else if (view != null)
				{
					view.Color = dialog.Color;
				}
			}
			chartHost.OnDrawingChanged(menuWidget);
			Invalidate();
		}

		private void OnObjectWidthClick(object sender, EventArgs e)
		{
			int width = (int)((ToolStripItem)sender).Tag;
			SettingsBase settings = menuWidget != null ? menuWidget.Settings as SettingsBase : null;
			if (settings != null)
			{
				settings.SetLineWidth(width);
			}
			ChartIndicatorView view = menuWidget as ChartIndicatorView;
			if (view != null)
			{
				view.LineWidth = width;
			}
			chartHost.OnDrawingChanged(menuWidget);
			Invalidate();
		}

		private void OnObjectBorderClick(object sender, EventArgs e)
		{
			FontSettings settings = menuWidget != null ? menuWidget.Settings as FontSettings : null;
			if (settings != null)
			{
				settings.SetTextBorder((int)((ToolStripItem)sender).Tag);
				chartHost.OnDrawingChanged(menuWidget);
				Invalidate();
			}
		}

		private void OnObjectHideClick(object sender, EventArgs e)
		{
			SettingsBase settings = menuWidget != null ? menuWidget.Settings as SettingsBase : null;
			if (settings != null)
			{
				settings.SetVisible(false);
				chartHost.OnDrawingChanged(menuWidget);
				Invalidate();
			}
		}

		private void OnIndicatorHideClick(object sender, EventArgs e)
		{
			IPlaceable placeable = menuWidget as IPlaceable;
			if (placeable != null)
			{
				placeable.Visible = false;
				Invalidate();
			}
		}

		private void OnObjectToFrontClick(object sender, EventArgs e)
		{
			if (menuWidget != null)
			{
				dataModel.BringToFront(menuWidget);
				Invalidate();
			}
		}

		#endregion

		#region Pane buttons

		private void OnMinimizePaneClick(object sender, EventArgs e)
		{
			chartHost.Chart.MinimizePane(chartHost);
		}

		private void OnMaximizePaneClick(object sender, EventArgs e)
		{
			chartHost.Chart.MaximizePane(chartHost);
		}

		private void OnClosePaneClick(object sender, EventArgs e)
		{
			chartHost.Chart.RemovePane(chartHost);
		}

		private void OnRestorePaneClick(object sender, EventArgs e)
		{
			chartHost.Chart.RestorePanes();
		}

		#endregion
	}
}
