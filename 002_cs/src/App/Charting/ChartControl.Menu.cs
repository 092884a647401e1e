namespace App.Charting
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using guicore;
	using System.Windows.Forms;
	using utils.resources;

	/// <summary>
	/// The menus of a chart: the chart menu (the instrument's pane) and the pane menu (an indicator pane).
	/// Every item's Tag is its command id; Localize gives the texts.
	/// </summary>
	internal partial class ChartControl
	{
		private ToolStripMenuItem CreateItem(string command)
		{
			ToolStripMenuItem item = new ToolStripMenuItem();
			item.Tag = command;
			item.Text = ResourceConverter.GetString(command);
			item.Click += new EventHandler(OnCommandClick);
			return item;
		}

		private void CreateChartMenu()
		{
			chartMenuItem1 = CreateItem(StringDecryptor.DecryptString215());
			chartMenuItem2 = CreateItem(StringDecryptor.DecryptString216());
			chartMenuItem3 = new ToolStripMenuItem();
			chartMenuItem3.Tag = StringDecryptor.DecryptString217();
			chartMenuItem3.DropDownItems.Add(new ToolStripMenuItem());
			chartMenuItem3.DropDownOpening += new EventHandler(OnIndicatorsMenuOpening);
			chartMenuItem4 = CreateItem(StringDecryptor.DecryptString218());
			chartMenuItem6 = CreateItem(StringDecryptor.DecryptString219());
			chartMenuItem7 = CreateItem(StringDecryptor.DecryptString112());
			chartMenuItem21 = new ToolStripMenuItem();
			chartMenuItem21.Tag = StringDecryptor.DecryptString220();
			chartMenuItem8 = CreateItem(StringDecryptor.DecryptString221());
			chartMenuItem9 = CreateItem(StringDecryptor.DecryptString222());
			chartMenuItem10 = CreateItem(StringDecryptor.DecryptString223());
			chartMenuItem11 = CreateItem(StringDecryptor.DecryptString224());
			chartMenuItem12 = CreateItem(StringDecryptor.DecryptString225());
			chartMenuItem13 = CreateItem(StringDecryptor.DecryptString226());
			chartMenuItem21.DropDownItems.AddRange(new ToolStripItem[] { chartMenuItem8, chartMenuItem9, chartMenuItem10, chartMenuItem11, chartMenuItem12, chartMenuItem13 });
			chartMenuItem14 = new ToolStripMenuItem();
			chartMenuItem14.Tag = StringDecryptor.DecryptString227();
			chartMenuItem18 = CreateItem(StringDecryptor.DecryptString228());
			chartMenuItem20 = CreateItem(StringDecryptor.DecryptString230());
			chartMenuItem15 = CreateItem(StringDecryptor.DecryptString231());
			chartMenuItem22 = CreateItem(StringDecryptor.DecryptString232());
			chartMenuItem23 = CreateItem(StringDecryptor.DecryptString233());
			chartMenuItem24 = CreateItem(StringDecryptor.DecryptString234());
			chartMenuItem25 = CreateItem(StringDecryptor.DecryptString235());
			chartMenuItem26 = CreateItem(StringDecryptor.DecryptString236());
			chartMenuItem14.DropDownItems.AddRange(new ToolStripItem[] { chartMenuItem18, chartMenuItem20, chartMenuItem15, chartMenuItem22, chartMenuItem23, chartMenuItem24, chartMenuItem25, chartMenuItem26 });
			foreach (string tool in ChartDrawState.ExtraTools)
				chartMenuItem14.DropDownItems.Add(CreateItem(tool));
			chartMenuItem16 = CreateItem(StringDecryptor.DecryptString005());
			chartMenuItem17 = CreateItem(StringDecryptor.DecryptString006());
			chartMenuItem19 = CreateItem(StringDecryptor.DecryptString229());
			chartMenuItem27 = CreateItem(StringDecryptor.DecryptString237());
			chartMenuItem28 = CreateItem(StringDecryptor.DecryptString047());
			chartMenuItem5 = new ToolStripMenuItem();
			chartMenuItem5.Tag = StringDecryptor.DecryptString238();
			menuRootItem = new ToolStripMenuItem();
			menuRootItem.Tag = StringDecryptor.DecryptString239();
			menuRootItem.DropDownItems.Add(new ToolStripMenuItem());
			menuRootItem.DropDownOpening += new EventHandler(OnPeriodMenuOpening);
			chartMenuSeparator1 = new ToolStripSeparator();
			chartMenuSeparator2 = new ToolStripSeparator();
			chartMenuSeparator3 = new ToolStripSeparator();
			chartMenuSeparator4 = new ToolStripSeparator();
			chartMenu.Items.AddRange(new ToolStripItem[] {
				menuRootItem, chartMenuItem21, chartMenuItem3, chartMenuItem14, chartMenuSeparator1,
				chartMenuItem2, chartMenuItem4, chartMenuItem6, chartMenuItem1, chartMenuSeparator2,
				chartMenuItem19, chartMenuItem27, chartMenuSeparator3,
				chartMenuItem16, chartMenuItem17, chartMenuItem28, chartMenuItem7, chartMenuSeparator4, chartMenuItem5 });
			chartMenu.Opening += new CancelEventHandler(OnChartMenuOpening);
			image1 = new BarSeries().GetImage();
			chartMenuItem8.Image = image1;
		}

		private void CreatePanelMenu()
		{
			panelMenuItem1 = CreateItem(StringDecryptor.DecryptString240());
			panelMenuItem4 = CreateItem(StringDecryptor.DecryptString241());
			panelMenuItem5 = CreateItem(StringDecryptor.DecryptString242());
			panelMenuItem2 = new ToolStripMenuItem();
			panelMenuItem2.Tag = StringDecryptor.DecryptString217();
			panelMenuItem2.DropDownItems.Add(new ToolStripMenuItem());
			panelMenuItem2.DropDownOpening += new EventHandler(OnIndicatorsMenuOpening);
			panelMenuItem3 = CreateItem(StringDecryptor.DecryptString237());
			panelMenuItem6 = CreateItem(StringDecryptor.DecryptString229());
			panelMenuSeparator1 = new ToolStripSeparator();
			panelMenuSeparator2 = new ToolStripSeparator();
			panelMenu.Items.AddRange(new ToolStripItem[] { panelMenuItem2, panelMenuSeparator1, panelMenuItem1, panelMenuItem4, panelMenuItem5, panelMenuSeparator2, panelMenuItem6, panelMenuItem3 });
			panelMenu.Opening += new CancelEventHandler(OnPanelMenuOpening);
		}

		/// <summary>Adds an item of the chart window (properties, copy, picture) to the chart menu.</summary>
		internal void AddMenuItem(ToolStripMenuItem item)
		{
			chartMenuItem5.DropDownItems.Add(item);
		}

		private void OnChartMenuOpening(object sender, CancelEventArgs e)
		{
			menuHost = MainHost;
			chartMenuItem1.Enabled = !innerPanel.AutoScroll;
			chartMenuItem2.Checked = showGrid;
			chartMenuItem4.Checked = showCrosshair;
			chartMenuItem6.Checked = showVolume;
			chartMenuItem6.Enabled = provider != null && provider.DataType == interfaces.DataType.OHLC;
			chartMenuItem7.Checked = FloatingChartVisible;
			chartMenuItem19.Enabled = selectedWidget != null;
			chartMenuItem3.Enabled = provider != null;
			ToolStripMenuItem[] types = new ToolStripMenuItem[] { chartMenuItem8, chartMenuItem9, chartMenuItem10, chartMenuItem11, chartMenuItem12, chartMenuItem13 };
			for (int i = 0; i < types.Length; i++)
			{
				types[i].Checked = i == chartType;
				types[i].Enabled = i >= ChartTypeLine || provider == null || provider.DataType == interfaces.DataType.OHLC;
			}
			foreach (ToolStripItem item in chartMenuItem14.DropDownItems)
				((ToolStripMenuItem)item).Checked = drawState.ActiveTool == (string)item.Tag;
			chartMenuItem5.Visible = chartMenuItem5.DropDownItems.Count > 0;
		}

		private void OnPanelMenuOpening(object sender, CancelEventArgs e)
		{
			ChartHost host = MenuHost;
			int index = hosts.IndexOf(host);
			panelMenuItem1.Enabled = index > 1;
			panelMenuItem4.Enabled = index > 0 && index < hosts.Count - 1;
			panelMenuItem6.Enabled = selectedWidget != null;
		}

		/// <summary>The periods the program offers (GuiCore's period menu), the chart's period checked.</summary>
		private void OnPeriodMenuOpening(object sender, EventArgs e)
		{
			ToolStripMenuItem root = (ToolStripMenuItem)sender;
			root.DropDownItems.Clear();
			root.DropDownItems.AddRange(GuiCore.CreateMultilevelPeriodsMenu(dataCacheControl, new EventHandler(OnPeriodClick)).ToArray());
			GuiCore.ProcessMultilevelPeriodMenu(root.DropDownItems, new core.data.Period(chartPeriod, chartBasePeriod));
		}

		/// <summary>A period chosen; the item without a period asks for one.</summary>
		internal void OnPeriodClick(object sender, EventArgs e)
		{
			core.data.Period period = ((ToolStripItem)sender).Tag as core.data.Period;
			if (period != null)
			{
				if (period != core.data.Period.Empty)
					SetPeriod(period.MainPeriod, period.BasePeriod);
				return;
			}
			int main = chartPeriod;
			int basePeriod = chartBasePeriod;
			if (hostPanel != null && hostPanel.WorkSpace != null && GuiCore.ShowSelectPeriod(hostPanel.WorkSpace, ref main, ref basePeriod))
				SetPeriod(main, basePeriod);
		}

		private void OnIndicatorsMenuOpening(object sender, EventArgs e)
		{
			ToolStripMenuItem root = (ToolStripMenuItem)sender;
			FillIndicatorMenu(root.DropDownItems, root == panelMenuItem2 ? new EventHandler(OnPaneIndicatorClick) : new EventHandler(OnIndicatorClick));
			GuiCore.LocalizeMenu(root.DropDownItems, currentLocale);
		}

		/// <summary>An indicator from the chart menu: into the price pane or its own pane.</summary>
		internal void OnIndicatorClick(object sender, EventArgs e)
		{
			string name = ((ToolStripItem)sender).Tag as string;
			if (name != null)
				AddIndicator(name, null, null);
		}

		/// <summary>An indicator from a pane's menu: into that pane.</summary>
		private void OnPaneIndicatorClick(object sender, EventArgs e)
		{
			string name = ((ToolStripItem)sender).Tag as string;
			if (name != null)
				AddIndicator(name, null, MenuHost);
		}

		private void OnCommandClick(object sender, EventArgs e)
		{
			string command = ((ToolStripItem)sender).Tag as string;
			ChartHost host = MenuHost;
			if (sender == panelMenuItem1)
				MovePane(host, -1);
			else if (sender == panelMenuItem4)
				MovePane(host, 1);
			else if (sender == panelMenuItem5)
				RemovePane(host);
			else if (sender == panelMenuItem3)
				DeleteAllDrawings(host);
			else if (command != null)
				DoCommand(command);
		}
	}
}
