using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Panels;
using Configuration;
using core;
using guicore;
using guicore.controls.element;
using guicore.controls.panels;
using interfaces;
using utils.resources;
using Xunit;

namespace ProTrader.Tests.GuiCore
{
	[Collection("ResourceConverter")]
	public class GuiCoreTests
	{
		private static ToolStripMenuItem FindItem(ToolStripItemCollection items, string text)
		{
			foreach (ToolStripItem item in items)
			{
				ToolStripMenuItem menu = item as ToolStripMenuItem;
				if (menu != null && menu.Text == text)
				{
					return menu;
				}
			}
			return null;
		}

		/// <summary>
		/// The main window of an application, started as the program starts it: its menus come from GuiCore's own
		/// plug-ins, it has its status bar, and a panel added through IWorkSpace lands in the workspace.
		/// </summary>
		[Fact]
		public void MainWindowHasMenusStatusBarAndTakesPanels()
		{
			global::core.Core.Init();
			try
			{
				BaseApplication app = new BaseApplication();
				ResourceConverter.LoadPlugin(typeof(global::guicore.GuiCore).Assembly);
				global::guicore.GuiCore.Init();
				global::guicore.GuiCore.LoadCore();
				using (MainForm form = new MainForm(app))
				{
					global::core.Core.CompleteInit(app.MultiDataCache, form);
					global::guicore.GuiCore.CompleteInit(app.MultiDataCache, form);
					form.FillAll();

					IWorkSpace workSpace = form;
					Assert.NotNull(FindItem(workSpace.GetMenuItem(MenuGroup.File).DropDownItems, "Exit"));
					Assert.NotNull(FindItem(workSpace.GetMenuItem(MenuGroup.Settings).DropDownItems, "Connection settings..."));
					Assert.NotNull(FindItem(workSpace.GetMenuItem(MenuGroup.Help).DropDownItems, "About..."));
					Assert.NotNull(FindItem(workSpace.GetMenuItem(MenuGroup.View).DropDownItems, "Local clocks"));
					Assert.True(form.Controls.Contains(form.StatusBar));

					ApplicationPanel panel = new ColumnTablePanel(app.MultiDataCache, false);
					workSpace.AddPanel(panel, ApplicationPanelInitFlags.None);
					Assert.Same(panel, workSpace.GetPanel(panel.ToString()));
					Assert.Same(panel, form.ActivePanel);
				}
			}
			finally
			{
				global::core.Core.Dispose();
			}
		}

		/// <summary>
		/// With linking on, a panel added to the workspace has its link button on, and a symbol chosen in a panel
		/// reaches the panel with the same link code.
		/// </summary>
		[Fact]
		public void PanelsWithTheSameLinkCodeShareTheSymbol()
		{
			global::core.Core.Init();
			try
			{
				BaseApplication app = new BaseApplication();
				app.Settings.UseLinking = true;
				ResourceConverter.LoadPlugin(typeof(global::guicore.GuiCore).Assembly);
				using (MainForm form = new MainForm(app))
				{
					ApplicationPanel source = new ColumnTablePanel(app.MultiDataCache, false);
					ApplicationPanel linked = new ColumnTablePanel(app.MultiDataCache, false);
					((IWorkSpace)form).AddPanel(source, ApplicationPanelInitFlags.None);
					((IWorkSpace)form).AddPanel(linked, ApplicationPanelInitFlags.None);
					Assert.NotEqual(0, linked.EnabledTitleButtons & TitleButtons.Link);

					source.changeSymbol("EURUSD", true);
					Assert.Equal("EURUSD", linked.Symbol);
				}
			}
			finally
			{
				global::core.Core.Dispose();
			}
		}

		/// <summary>
		/// A click inside a panel of the workspace makes it the current panel, the one the toolbar's commands act on.
		/// </summary>
		[Fact]
		public void ClickInsideAPanelMakesItTheCurrentOne()
		{
			global::core.Core.Init();
			try
			{
				BaseApplication app = new BaseApplication();
				ResourceConverter.LoadPlugin(typeof(global::guicore.GuiCore).Assembly);
				using (MainForm form = new MainForm(app))
				{
					ApplicationPanel first = new ColumnTablePanel(app.MultiDataCache, false);
					ApplicationPanel second = new ColumnTablePanel(app.MultiDataCache, false);
					((IWorkSpace)form).AddPanel(first, ApplicationPanelInitFlags.None);
					((IWorkSpace)form).AddPanel(second, ApplicationPanelInitFlags.None);
					Assert.Same(second, form.ActivePanel);

					Control table = (Control)first.LayoutPanel;
					typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(table, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
					Assert.Same(first, form.ActivePanel);
				}
			}
			finally
			{
				global::core.Core.Dispose();
			}
		}

		/// <summary>
		/// A panel restored from its saved settings comes back at its saved place, though the panel's own start is centred.
		/// </summary>
		[Fact]
		public void RestoredPanelKeepsItsSavedPlace()
		{
			global::core.Core.Init();
			try
			{
				BaseApplication app = new BaseApplication();
				ResourceConverter.LoadPlugin(typeof(global::guicore.GuiCore).Assembly);
				using (MainForm form = new MainForm(app))
				{
					form.Show();
					ApplicationPanel saved = new ColumnTablePanel(app.MultiDataCache, false);
					((IWorkSpace)form).AddPanel(saved, ApplicationPanelInitFlags.None);
					saved.Location = new System.Drawing.Point(20, 34);
					ApplicationPanel restored = new ColumnTablePanel(app.MultiDataCache, false);
					restored.Settings = saved.Settings;
					((IWorkSpace)form).AddPanel(restored, ApplicationPanelInitFlags.None);
					Assert.Equal(new System.Drawing.Point(20, 34), restored.Location);
				}
			}
			finally
			{
				global::core.Core.Dispose();
			}
		}

		/// <summary>
		/// The alerts' "status_text" action shows its text in the main status bar.
		/// </summary>
		[Fact]
		public void StatusTextActionShowsTheTextInTheStatusBar()
		{
			global::core.Core.Init();
			try
			{
				BaseApplication app = new BaseApplication();
				ResourceConverter.LoadPlugin(typeof(global::guicore.GuiCore).Assembly);
				using (MainForm form = new MainForm(app))
				{
					global::core.Core.CompleteInit(app.MultiDataCache, form);
					ActionResult result = ResourceConverter.DoAction(this, "status_text", new global::guicore.interfaces.SelectedObjectArgs("Alert: EURUSD above 1.1"));
					Assert.True(result.Processed);
					Assert.Equal("Alert: EURUSD above 1.1", form.StatusBar.StatusText);
				}
			}
			finally
			{
				global::core.Core.Dispose();
			}
		}

		/// <summary>
		/// A table sorts the rows of the items it was given by a column, and shows only those a filter lets through.
		/// </summary>
		[Fact]
		public void LayoutTableSortsAndFiltersItsRows()
		{
			BaseApplication app = new BaseApplication();
			ColumnParams name = new ColumnParams("Name", false, true, true, false, false, 150, 20, 300, true, false, ColumnTotalType.None, null,
				System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleLeft, System.Drawing.ContentAlignment.MiddleLeft,
				new global::guicore.dataview.StringComparer());
			List<LayoutColumn> columns = new List<LayoutColumn>();
			columns.Add(new LayoutColumn("Name", 0, name));
			using (LayoutTable table = new LayoutTable(columns, new List<LayoutRow>(), app.MultiDataCache, false))
			{
				table.OnCreateItemRequestEvent += delegate(object sender, LayoutCreateItemArgs e)
				{
					TimeZoneClockItem item = new TimeZoneClockItem((TimeZoneInfo)e.DataObject, app.MultiDataCache);
					LayoutRow row = new LayoutRow(item, app.MultiDataCache);
					row.Add(new LayoutCell(item, 0));
					e.VisualObject = row;
				};
				List<object> zones = new List<object>();
				foreach (string zone in new string[] { "Berlin", "Amsterdam", "Cairo" })
				{
					zones.Add(TimeZoneInfo.CreateCustomTimeZone(zone, TimeSpan.FromHours(1), zone, zone));
				}
				table.AddItemList(zones);

				LayoutColumn column = table.Columns.GetColumnByItemIndex(0);
				column.SortOrder = SortOrder.Descending;
				table.SortItems();
				Assert.Equal(new string[] { "Cairo", "Berlin", "Amsterdam" }, Names(table, false));

				List<LayoutFilterComparer> filter = new List<LayoutFilterComparer>();
				filter.Add(new LayoutFilterComparer(column, LayoutFilterComparer.StringCompareOption.Contains, "er"));
				table.ApplyComparers(filter, FilteringRule.And, false);
				Assert.Equal(new string[] { "Berlin", "Amsterdam" }, Names(table, true));
			}
		}

		/// <summary>The instrument lookup with nothing chosen has no instrument: its panel asks for it when its menu opens.</summary>
		[Fact]
		public void InstrumentLookupWithoutSelectionHasNoInstrument()
		{
			using (InstrLookup lookup = new InstrLookup())
			{
				Assert.Null(lookup.SelectedObject);
			}
		}

		/// <summary>A saved filter of a column the table no longer has keeps its settings, so the workspace can still be saved.</summary>
		[Fact]
		public void FilterOfAMissingColumnKeepsItsSettings()
		{
			global::App.Layout.ColumnFilterSettings saved = new global::App.Layout.ColumnFilterSettings();
			saved.SetColumn(7);
			saved.SetValue("Buy");
			LayoutFilterComparer filter = new LayoutFilterComparer();
			filter.Settings = saved;
			global::App.Layout.ColumnFilterSettings again = (global::App.Layout.ColumnFilterSettings)filter.Settings;
			Assert.Equal(7, again.Column);
			Assert.Equal("Buy", again.Value);
		}

		private static string[] Names(LayoutTable table, bool visibleOnly)
		{
			List<string> names = new List<string>();
			foreach (LayoutRow row in table.Rows)
			{
				if (!visibleOnly || row.Visible)
				{
					names.Add(row.TableItem.GetFormattedValue(0));
				}
			}
			return names.ToArray();
		}
	}
}
