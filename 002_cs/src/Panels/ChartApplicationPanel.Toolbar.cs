namespace Panels
{
    using App.Charting;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using utils.resources;
    /// <summary>
    /// The chart window's controls: the chart and its toolbar (zoom, period, chart type, indicators, drawing tools,
    /// auto scroll, grid, settings, print), the properties item, and the chart's state kept in the workspace.
    /// </summary>
    internal partial class ChartApplicationPanel
    {
        private bool controlPressed;
        private System.Windows.Forms.ToolStrip toolStrip;
        private void InitializeComponent()
        {
            chartControl = new ChartControl(this, ControlPoint);
            toolStrip = new System.Windows.Forms.ToolStrip();
            zoomInButton = new System.Windows.Forms.ToolStripButton();
            zoomOutButton = new System.Windows.Forms.ToolStripButton();
            periodDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            chartTypeDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            indicatorsDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            toolsDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            autoScrollButton = new System.Windows.Forms.ToolStripButton();
            gridButton = new System.Windows.Forms.ToolStripButton();
            settingsButton = new System.Windows.Forms.ToolStripButton();
            printButton = new System.Windows.Forms.ToolStripButton();
            firstSeparator = new System.Windows.Forms.ToolStripSeparator();
            secondSeparator = new System.Windows.Forms.ToolStripSeparator();
            SuspendLayout();
            toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip.Dock = System.Windows.Forms.DockStyle.Top;
            toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { zoomInButton, zoomOutButton, firstSeparator, periodDropDown, chartTypeDropDown, indicatorsDropDown, toolsDropDown, secondSeparator, autoScrollButton, gridButton, settingsButton, printButton });
            chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            Controls.Add(toolStrip);
            Controls.Add(chartControl);
            toolStrip.BringToFront();
            chartControl.BringToFront();
            Name = "ChartApplicationPanel";
            ResumeLayout(false);
        }
        /// <summary>Ids, pictures and handlers of the toolbar buttons.</summary>
        private void InitializeToolbar()
        {
            SetButton(zoomInButton, StringDecryptor.DecryptString304());
            SetButton(zoomOutButton, StringDecryptor.DecryptString305());
            SetButton(autoScrollButton, StringDecryptor.DecryptString306());
            SetButton(gridButton, StringDecryptor.DecryptString216());
            SetButton(settingsButton, StringDecryptor.DecryptString006());
            SetButton(printButton, StringDecryptor.DecryptString047());
            zoomInButton.Click += new EventHandler(OnZoomInClick);
            zoomOutButton.Click += new EventHandler(OnZoomOutClick);
            autoScrollButton.Click += new EventHandler(OnAutoScrollClick);
            gridButton.Click += new EventHandler(OnGridClick);
            settingsButton.Click += new EventHandler(OnSettingsClick);
            printButton.Click += new EventHandler(OnPrintClick);
            periodDropDown.Tag = StringDecryptor.DecryptString239();
            periodDropDown.DropDownItems.Add(new ToolStripMenuItem());
            periodDropDown.DropDownOpening += new EventHandler(OnPeriodOpening);
            chartTypeDropDown.Tag = StringDecryptor.DecryptString220();
            string[] types = new string[] { StringDecryptor.DecryptString221(), StringDecryptor.DecryptString222(), StringDecryptor.DecryptString223(), StringDecryptor.DecryptString224(), StringDecryptor.DecryptString225(), StringDecryptor.DecryptString226() };
            for (int i = 0; i < types.Length; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(ResourceConverter.GetString(types[i]));
                item.Tag = types[i];
                item.Click += new EventHandler(OnCommandItemClick);
                chartTypeDropDown.DropDownItems.Add(item);
            }
            chartTypeDropDown.DropDownOpening += new EventHandler(OnChartTypeOpening);
            indicatorsDropDown.Tag = StringDecryptor.DecryptString217();
            indicatorsDropDown.DropDownItems.Add(new ToolStripMenuItem());
            indicatorsDropDown.DropDownOpening += new EventHandler(OnIndicatorsOpening);
            toolsDropDown.Tag = StringDecryptor.DecryptString227();
            string[] tools = new string[] { StringDecryptor.DecryptString228(), StringDecryptor.DecryptString230(), StringDecryptor.DecryptString231(), StringDecryptor.DecryptString232(), StringDecryptor.DecryptString233(), StringDecryptor.DecryptString234(), StringDecryptor.DecryptString235(), StringDecryptor.DecryptString236() };
            foreach (string tool in tools)
            {
                toolsDropDown.DropDownItems.Add(CreateToolItem(tool));
            }
            foreach (string tool in ChartDrawState.ExtraTools)
            {
                toolsDropDown.DropDownItems.Add(CreateToolItem(tool));
            }
            toolsDropDown.DropDownItems.Add(new ToolStripSeparator());
            ToolStripMenuItem deleteAll = new ToolStripMenuItem(ResourceConverter.GetString(StringDecryptor.DecryptString237()));
            deleteAll.Tag = StringDecryptor.DecryptString237();
            deleteAll.Click += new EventHandler(OnCommandItemClick);
            toolsDropDown.DropDownItems.Add(deleteAll);
            toolsDropDown.DropDownOpening += new EventHandler(OnToolsOpening);
            UpdateToolbar();
        }
        /// <summary>A button shows the picture the plug-ins give for its id (its label when there is none).</summary>
        private void SetButton(ToolStripButton button, string id)
        {
            button.Tag = id;
            button.Image = ResourceConverter.GetResource(id) as Image;
            button.Text = ResourceConverter.GetString(id);
            button.DisplayStyle = button.Image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            button.ToolTipText = button.Text;
        }
        private ToolStripMenuItem CreateToolItem(string tool)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(ResourceConverter.GetString(tool));
            item.Tag = tool;
            item.Click += new EventHandler(OnCommandItemClick);
            return item;
        }
        /// <summary>Texts of the drop-downs (the chart's period and type) and the states of the buttons.</summary>
        private void UpdateToolbar()
        {
            periodDropDown.Text = TimeUnits.GetDisplayName(chartControl.Period, chartControl.BasePeriod);
            int type = chartControl.ChartType;
            chartTypeDropDown.Text = type >= 0 && type < chartTypeDropDown.DropDownItems.Count ? chartTypeDropDown.DropDownItems[type].Text : string.Empty;
            indicatorsDropDown.Text = ResourceConverter.GetString(StringDecryptor.DecryptString217());
            toolsDropDown.Text = ResourceConverter.GetString(StringDecryptor.DecryptString227());
            autoScrollButton.Checked = chartControl.Panel.AutoScroll;
            gridButton.Checked = chartControl.ShowGrid;
            zoomInButton.Enabled = chartControl.Panel.CanZoomIn;
            zoomOutButton.Enabled = chartControl.Panel.CanZoomOut;
        }
        /// <summary>Is Ctrl held (set by the key handlers)?</summary>
        private bool ControlPressed
        {
            get { return controlPressed; }
            set { controlPressed = value; }
        }
        private void OnZoomInClick(object sender, EventArgs e)
        {
            chartControl.Zoom(true);
            UpdateToolbar();
        }
        private void OnZoomOutClick(object sender, EventArgs e)
        {
            chartControl.Zoom(false);
            UpdateToolbar();
        }
        private void OnAutoScrollClick(object sender, EventArgs e)
        {
            chartControl.AutoScroll = !chartControl.Panel.AutoScroll;
            UpdateToolbar();
        }
        private void OnGridClick(object sender, EventArgs e)
        {
            chartControl.ShowGrid = !chartControl.ShowGrid;
            UpdateToolbar();
        }
        private void OnSettingsClick(object sender, EventArgs e)
        {
            chartControl.ShowSettingsDialog(null);
        }
        private void OnPrintClick(object sender, EventArgs e)
        {
            chartControl.Print();
        }
        private void OnPeriodOpening(object sender, EventArgs e)
        {
            periodDropDown.DropDownItems.Clear();
            periodDropDown.DropDownItems.AddRange(guicore.GuiCore.CreateMultilevelPeriodsMenu(ControlPoint, new EventHandler(OnPeriodItemClick)).ToArray());
            guicore.GuiCore.ProcessMultilevelPeriodMenu(periodDropDown.DropDownItems, new core.data.Period(chartControl.Period, chartControl.BasePeriod));
        }
        private void OnPeriodItemClick(object sender, EventArgs e)
        {
            chartControl.OnPeriodClick(sender, e);
            UpdateToolbar();
        }
        private void OnChartTypeOpening(object sender, EventArgs e)
        {
            for (int i = 0; i < chartTypeDropDown.DropDownItems.Count; i++)
            {
                ToolStripMenuItem item = (ToolStripMenuItem)chartTypeDropDown.DropDownItems[i];
                item.Checked = i == chartControl.ChartType;
                item.Enabled = i >= ChartControl.ChartTypeLine || chartControl.DataProvider == null || chartControl.DataProvider.DataType == interfaces.DataType.OHLC;
            }
        }
        /// <summary>The indicators the indicator plug-ins offer (MultiDataCache.GetKnownIndicators), by group.</summary>
        private void OnIndicatorsOpening(object sender, EventArgs e)
        {
            chartControl.FillIndicatorMenu(indicatorsDropDown.DropDownItems, new EventHandler(chartControl.OnIndicatorClick));
            indicatorsDropDown.Enabled = true;
        }
        private void OnToolsOpening(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in toolsDropDown.DropDownItems)
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem != null)
                {
                    menuItem.Checked = chartControl.DrawState.ActiveTool == (string)menuItem.Tag;
                    menuItem.Enabled = chartControl.PricePainter != null;
                }
            }
        }
        private void OnCommandItemClick(object sender, EventArgs e)
        {
            string command = ((ToolStripItem)sender).Tag as string;
            if (command != null)
            {
                chartControl.DoCommand(command);
            }
            UpdateToolbar();
        }
        /// <summary>The instrument's properties: range of bars, style, template, indicators, export of the bars.</summary>
        private void OnPropertiesMenuClick(object sender, EventArgs e)
        {
            if (chartControl.PricePainter == null)
            {
                return;
            }
            using (InstrumentPropertiesForm form = new InstrumentPropertiesForm(this, chartControl.PricePainter.SeriesData, ControlPoint.Settings.Locale))
            {
                form.Chart = chartControl;
                form.ShowDialog(this);
            }
            UpdateToolbar();
        }
        /// <summary>New data: the title shows the instrument and period.</summary>
        private void OnChartDataChanged(object sender, EventArgs e)
        {
            if (!Renamed)
            {
                string name = ResourceConverter.GetString(ToString());
                if (chartControl.Symbol.Length > 0)
                {
                    name = chartControl.Symbol + ", " + TimeUnits.GetDisplayName(chartControl.Period, chartControl.BasePeriod);
                }
                VisName = name;
            }
            UpdateToolbar();
        }
        private void OnChartSettingsChanged(object sender, EventArgs e)
        {
            if (!settingsChanging)
            {
                UpdateToolbar();
            }
        }
        /// <summary>Texts of a control and its children: toolbar tooltips and drop-downs by their ids.</summary>
        private void LocalizeControl(Control control, string locale)
        {
            LocalizeChild(control, locale);
            ToolStrip strip = control as ToolStrip;
            if (strip != null && strip == toolStrip)
            {
                foreach (ToolStripItem item in strip.Items)
                {
                    string id = item.Tag as string;
                    if (id != null)
                    {
                        item.ToolTipText = ResourceConverter.GetString(id);
                    }
                }
                foreach (ToolStripItem item in chartTypeDropDown.DropDownItems)
                {
                    item.Text = ResourceConverter.GetString((string)item.Tag);
                }
                foreach (ToolStripItem item in toolsDropDown.DropDownItems)
                {
                    if (item.Tag is string)
                    {
                        item.Text = ResourceConverter.GetString((string)item.Tag);
                    }
                }
                UpdateToolbar();
            }
        }
        private static void LocalizeChild(Control control, string locale)
        {
            interfaces.ILocalizable localizable = control as interfaces.ILocalizable;
            if (localizable != null)
            {
                localizable.Localize(locale);
            }
        }
        /// <summary>The picture of the window is the picture of its chart (for the clipboard, the picture file, the e-mail).</summary>
        public override Bitmap MakeScreenShot()
        {
            return chartControl.GetBitmap();
        }
        /// <summary>The chart's state in the workspace: period, bars, type, options, indicators, drawings.</summary>
        public override ICloneable SpecialSettings
        {
            get { return chartControl.GetSettings(); }
            set
            {
                SeriesOptions options = value as SeriesOptions;
                if (options != null)
                {
                    settingsChanging = true;
                    try
                    {
                        chartControl.ApplySettings(options);
                    }
                    finally
                    {
                        settingsChanging = false;
                    }
                    UpdateToolbar();
                }
            }
        }
    }
}
