using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;

using utils.settings;
using interfaces;
using core.connection;
using core;
using App.Forms;

namespace App.Layout
{
	/// <summary>
	/// Single status bar
	/// </summary>
	internal partial class MainStatusBar : StatusBarControl, ILocalizable, ISettable
	{
		/// <summary>	
		/// Set of dynamic panels which support updating after packets updates
		/// </summary>
		List<ITickable> tickablePanels = new List<ITickable>();

		/// <summary>
		/// Value of VisualStyle property of the status bar control.
		/// </summary>
		public override VisualStyle Style
		{
			get
			{
				return base.Style;
			}
			set
			{
				if (this.mainConnectionPanel != null)
				{
					//Changing the style resets the ForeColor of the first panel,
					//so its custom color is kept across the change
					System.Drawing.Color color = this.mainConnectionPanel.ForeColor;
					base.Style = value;
					this.mainConnectionPanel.ForeColor = color;
				}
				else
				{
					base.Style = value;
				}
			}
		}

		/// <summary>
		/// Interface used for requests to central wrapper
		/// </summary>
		private IDataCacheAccessControl dataCache;
		/// <summary>
		/// Workspace of the main application
		/// </summary>
		private IWorkSpace workSpace;
		/// <summary>
		/// List of connections
		/// </summary>
		private ConnectionList connections;
		/// <summary>
		/// Timer for updating pane.
		/// </summary>
		private System.Windows.Forms.Timer updateTimer;
		private ConnectionStatusPanel3 mainConnectionPanel;
		private NewsTickerPanel newsTickerPanel;
		private CacheStatusPanel cachePanel;
		/// <summary>
		/// Panel with summary info.
		/// </summary>
		private guicore.controls.element.SummaryInfoStatusPanel summaryPanel;
		private ServerTimeStatusPanel serverTimePanel;
		private ConnectionStatusPanel2 connectionPanel;
		/// <summary>
		/// Panel for "empty"
		/// </summary>
		private StatusPanel spacerPanel;
		/// <summary>
		/// Context menu for status bar control
		/// </summary>
		private controls.element.MultyClickContextMenuStrip contextMenu;
		/// <summary>
		/// separator in the context menu
		/// </summary>
		private ToolStripSeparator menuSeparator;
		/// <summary>
		/// item of the context menu
		/// </summary>
		private ToolStripMenuItem menuItem;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connectionList">List of connections</param>
		/// <param name="controlPoint">CentralPoint which is used of requests</param>
		/// <param name="workSpace">Entry point of the main application for the windows</param>
		public MainStatusBar(
			ConnectionList connectionList, 
			MultiDataCache controlPoint, 
			IWorkSpace workSpace)
		{
			this.workSpace = workSpace;

			dataCache = controlPoint;

			connections = connectionList;

			SizingGrip = true;
			spacerPanel = new StatusPanel();
			spacerPanel.AutoSizing = StatusBarPanelAutoSize.Spring;
			spacerPanel.Text = "";
			spacerPanel.Visible = false;
			mainConnectionPanel = new ConnectionStatusPanel3(controlPoint);
			mainConnectionPanel.AutoSizing = StatusBarPanelAutoSize.Contents;
			mainConnectionPanel.Alignment = StringAlignment.Near;
			mainConnectionPanel.Text = "";
			mainConnectionPanel.Width = 200;
			mainConnectionPanel.AutoSizeMode = AutoSizeMode.GrowOnly;
			mainConnectionPanel.Font = new Font(StringTable.LoadText057(), 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			newsTickerPanel = new NewsTickerPanel(controlPoint);
			newsTickerPanel.AutoSizing = StatusBarPanelAutoSize.Spring;
			newsTickerPanel.Alignment = StringAlignment.Near;
			newsTickerPanel.Font = new Font(StringTable.LoadText211(), 11, GraphicsUnit.Pixel);
			cachePanel = new CacheStatusPanel(controlPoint);
			cachePanel.AutoSizing = StatusBarPanelAutoSize.Spring;
			cachePanel.Alignment = StringAlignment.Near;
			summaryPanel = new guicore.controls.element.SummaryInfoStatusPanel(controlPoint);
			summaryPanel.AutoSizing = StatusBarPanelAutoSize.Contents;
			summaryPanel.Alignment = StringAlignment.Near;
			summaryPanel.Font = new Font(StringTable.LoadText211(), 11, GraphicsUnit.Pixel);
			serverTimePanel = new ServerTimeStatusPanel(controlPoint);
			serverTimePanel.Alignment = StringAlignment.Center;
			serverTimePanel.AutoSizing = StatusBarPanelAutoSize.Contents;
			serverTimePanel.RequestedWidth = 100;
			serverTimePanel.Visible = false;
			serverTimePanel.Font = new Font(StringTable.LoadText211(), 11, GraphicsUnit.Pixel);
			connectionPanel = new ConnectionStatusPanel2(connections);
			connectionPanel.Alignment = StringAlignment.Center;
			connectionPanel.AutoSizing = StatusBarPanelAutoSize.None;
			connectionPanel.RequestedWidth = 100;
			connectionPanel.Font = new Font(StringTable.LoadText211(), 11, GraphicsUnit.Pixel);
			StatusPanels.AddRange(new StatusPanel[] {this.mainConnectionPanel, this.spacerPanel, this.newsTickerPanel, this.cachePanel, this.summaryPanel, connectionPanel, serverTimePanel});

			CreateContextMenu();

			tickablePanels.Add(mainConnectionPanel);
			tickablePanels.Add(summaryPanel);
			tickablePanels.Add(serverTimePanel);
			tickablePanels.Add(connectionPanel);
			tickablePanels.Add(cachePanel);
			tickablePanels.Add(newsTickerPanel);

			StartUpdates();
		}

		/// <summary>
		/// Handler for disposing
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			StopUpdates();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Handler for localization
		/// </summary>
		/// <param name="locale">Language</param>
		public void Localize(string locale)
		{
			foreach (StatusPanel panel in StatusPanels)
			{
				ILocalizable localizable = panel as ILocalizable;
				if (localizable != null)
				{
					localizable.Localize(locale);
				}
			}
			LocalizeMenuItems(contextMenu.Items, locale);
		}

		/// <summary>
		/// Indicates whether it is possible to perform load operation of specified settings by class' inherirs 
		/// </summary>
		/// <param name="settings">Specified settings</param>
		/// <returns><see langword="true"/> - if it is possible to perform load operation of specified settings; 
		/// otherwise - <see langword="false"/></returns>
		public virtual bool CheckSettings(ICloneable settings)
		{
			if (settings is ViewFlagSettings)
				return true;
			else
				return false;
		}
		/// <summary>
		/// Manages of storing and loading of the settings set of class' insatnce
		/// </summary>
		public ICloneable Settings
		{
			get
			{
				ViewFlagSettings res = new ViewFlagSettings();
				res.MainConnectionVisible(mainConnectionPanel.Visible);
				res.NewsTickerVisible(newsTickerPanel.Visible);
				res.CacheVisible(cachePanel.Visible);
				res.SummaryVisible(summaryPanel.Visible);
				res.RateVisible(connectionPanel.Visible);
				res.ServerTimeVisible(serverTimePanel.Visible);
				return res;
			}
			set
			{
				ViewFlagSettings val = value as ViewFlagSettings;
				if (val != null)
				{
					mainConnectionPanel.Visible = val.MainConnectionVisible();
					newsTickerPanel.Visible = val.NewsTickerVisible();
					cachePanel.Visible = val.CacheVisible();
					summaryPanel.Visible = val.SummaryVisible();
					connectionPanel.Visible = val.RateVisible();
					serverTimePanel.Visible = val.ServerTimeVisible();
				}
			}
		}
	}

	[ClassConverter("tgdv", typeof(CompositeSettings))]
	internal class CompositeSettings : ICloneable
	{
		private System.ICloneable colors;
		private System.ICloneable visual;
		private LayoutColumnSettings[] columnSettings;
		private string groupKey;
		private System.ICloneable filterOptions;

		public CompositeSettings()
		{ 
		}

		public System.ICloneable ColorsCloneCopier
		{
			[ObjectConverter("tg1", 1)]
			get { return this.colors; }
			[ObjectConverter("tg1", 2)]
			set { this.colors = value; }
		}

		public System.ICloneable VisualCloneCopier
		{
			[ObjectConverter("tg2", 1)]
			get { return this.visual; }
			[ObjectConverter("tg2", 2)]
			set { this.visual = value; }
		}

		public LayoutColumnSettings[] LayoutColumnCopierArr
		{
			[ArrayConverter("tg3", typeof(LayoutColumnSettings), 1)]
			get { return this.columnSettings; }
			[ArrayConverter("tg3", typeof(LayoutColumnSettings), 2)]
			set { this.columnSettings = value; }
		}

		public string GroupKey
		{
			[XmlValueCoverter("tg4", typeof(string), 1)]
			get { return this.groupKey; }
			[XmlValueCoverter("tg4", typeof(string), 2)]
			set { this.groupKey = value; }
		}

		public System.ICloneable FilterSettings
		{
			[ObjectConverter("tg5", 1)]
			get { return this.filterOptions; }
			[ObjectConverter("tg5", 2)]
			set { this.filterOptions = value; }
		}

		/// <summary>
		/// The filters were switched on
		/// </summary>
		internal bool FilterOn
		{
			get
			{
				ConnectionOptions options = this.filterOptions as ConnectionOptions;
				return options != null && options.GetStatus();
			}
		}

		/// <summary>
		/// The kept filters, not bound to a table yet
		/// </summary>
		internal List<guicore.controls.element.LayoutFilterComparer> FilterCloneCopier
		{
			get
			{
				List<guicore.controls.element.LayoutFilterComparer> filters = new List<guicore.controls.element.LayoutFilterComparer>();
				ConnectionOptions options = this.filterOptions as ConnectionOptions;
				if (options != null && options.GetFilters() != null)
				{
					foreach (ColumnFilterSettings filterSettings in options.GetFilters())
					{
						guicore.controls.element.LayoutFilterComparer filter = new guicore.controls.element.LayoutFilterComparer();
						filter.Settings = filterSettings;
						filters.Add(filter);
					}
				}
				return filters;
			}
		}

		public object Clone()
		{
			CompositeSettings result = new CompositeSettings();
			result.colors = this.colors != null ? (ICloneable)this.colors.Clone() : null;
			result.visual = this.visual != null ? (ICloneable)this.visual.Clone() : null;
			result.filterOptions = this.filterOptions != null ? (ICloneable)this.filterOptions.Clone() : null;
			if (this.columnSettings != null)
			{
				List<LayoutColumnSettings> tmpLst = new List<LayoutColumnSettings>();
				for (int i = 0; i < this.columnSettings.Length; i++)
				{
					tmpLst.Add((LayoutColumnSettings)this.columnSettings[i].Clone());
				}
				result.columnSettings = tmpLst.ToArray();
			}
			else
			{
				result.columnSettings = null;
			}
			result.groupKey = this.groupKey;
			return result;
		}
	}
}
