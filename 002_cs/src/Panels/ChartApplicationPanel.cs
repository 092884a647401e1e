/*
 * A panel of the application that hosts a ChartControl and connects it with the panel framework.
 * The constructor moves a properties entry and most export entries into the chart's own menu,
 * subscribes to the chart's data and settings changes, and builds the toolbar. The overrides then
 * pass framework events on to the chart: settings changes on both sides of the change, cache loads
 * and removals, symbol changes, size changes, command keys and first showing. The state of the
 * Control key is tracked in ControlPressed.
 */
namespace Panels
{
    using App.Charting;
    using Crownwood.DotNetMagic.Common;
    using guicore.controls;
    using guicore.controls.panels;
    using interfaces;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    internal partial class ChartApplicationPanel : guicore.controls.panels.ApplicationPanel
    {
        private ChartControl chartControl;
        private System.Windows.Forms.ToolStripButton zoomInButton;
        private System.Windows.Forms.ToolStripButton zoomOutButton;
        private System.Windows.Forms.ToolStripDropDownButton periodDropDown;
        private System.Windows.Forms.ToolStripDropDownButton chartTypeDropDown;
        private System.Windows.Forms.ToolStripDropDownButton indicatorsDropDown;
        private System.Windows.Forms.ToolStripDropDownButton toolsDropDown;
        private System.Windows.Forms.ToolStripButton autoScrollButton;
        private System.Windows.Forms.ToolStripButton gridButton;
        private System.Windows.Forms.ToolStripButton settingsButton;
        private System.Windows.Forms.ToolStripButton printButton;
        private System.Windows.Forms.ToolStripSeparator firstSeparator;
        private System.Windows.Forms.ToolStripSeparator secondSeparator;
        private bool notifyLinkingPanels = true;
        private bool settingsChanging;
        internal ChartApplicationPanel(IDataCacheAccessControl controlPoint, bool newPanelCreated) : base(controlPoint, newPanelCreated)
        {
            InitializeComponent();
            SetVisibleTitleButtons |= guicore.controls.element.TitleButtons.Link;
            System.Windows.Forms.ToolStripMenuItem propertiesItem = new System.Windows.Forms.ToolStripMenuItem();
            // Only a tag and a click handler are set on this item here; its text is not.
            propertiesItem.Tag = StringDecryptor.DecryptString050();
            propertiesItem.Click += new System.EventHandler(OnPropertiesMenuClick);
            chartControl.AddMenuItem(propertiesItem);
            // Export items with a string tag other than the four excluded ones go to the chart's
            // menu. The rest are dropped when the export menu is cleared.
            System.Windows.Forms.ToolStripMenuItem exportMenu = CreateExportMenu();
            System.Collections.Generic.List<System.Windows.Forms.ToolStripMenuItem> chartMenuItems = new System.Collections.Generic.List<System.Windows.Forms.ToolStripMenuItem>(7);
            string tag;
            foreach (System.Windows.Forms.ToolStripMenuItem exportItem in exportMenu.DropDownItems)
            {
                tag = (exportItem.Tag as string);
                if (tag != null && tag != StringDecryptor.DecryptString051() && tag != StringDecryptor.DecryptString052() && tag != StringDecryptor.DecryptString053() && tag != StringDecryptor.DecryptString054())
                {
                    chartMenuItems.Add(exportItem);
                }
            }
            // The export menu is cleared before the items are re-added, so each item ends with a
            // single owner, as a ToolStripItem belongs to one strip at a time.
            exportMenu.DropDownItems.Clear();
            foreach (System.Windows.Forms.ToolStripMenuItem menuItem in chartMenuItems)
            {
                chartControl.AddMenuItem(menuItem);
            }
            // Assignment rather than += replaces any handler already set on the chart.
            chartControl.DataChanged = new System.EventHandler(OnChartDataChanged);
            chartControl.SettingsChanged = new System.EventHandler(OnChartSettingsChanged);
            this.MinimumSize = new System.Drawing.Size(160, 80);
            InitializeToolbar();
            // The panel starts at 560 by 370 and can shrink to no less than the 160 by 80 set
            // above.
            base.Width = 560;
            base.Height = 370;
            VisName = "";
        }
        public override void OnBeforeSettingsChanged()
        {
            // The chart is told before the base class changes settings and reapplies them after
            // the base has finished, so it runs on both sides of the change.
            chartControl.BeforeSettingsChanged();
            base.OnBeforeSettingsChanged();
        }
        public override void OnSettingsChanged()
        {
            base.OnSettingsChanged();
            chartControl.ApplySettings();
        }
        public override VisualStyle Style
        {
            get
            {
                return base.Style;
            }
        }
        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            // Size changes reach the chart only once it has a window handle and is visible.
            if (chartControl != null && chartControl.IsHandleCreated && chartControl.Visible)
            {
                chartControl.OnParentSizeChanged(this, e);
            }
        }
        public override void changeSymbol(string newName, bool notifyLinkingPanels)
        {
            // The flag holds the caller's choice only while the chart changes symbol and is then
            // reset to true, so code run by ChangeSymbol can read it.
            this.notifyLinkingPanels = notifyLinkingPanels;
            chartControl.ChangeSymbol(newName);
            this.notifyLinkingPanels = true;
            base.changeSymbol(newName, notifyLinkingPanels);
        }
        public override void OnExportMenuClipboard(object sender, System.EventArgs e)
        {
            // The screenshot bitmap is put on the clipboard as it is.
            System.Drawing.Bitmap screenShot = MakeScreenShot();
            System.Windows.Forms.Clipboard.SetDataObject(screenShot);
        }
        protected override void OnLoadCache(core.data.BaseDataCache dataCache)
        {
            // The chart loads the cache before the base class handles it. The panel sizes itself
            // only on the first load.
            chartControl.LoadCache(dataCache);
            base.OnLoadCache(dataCache);
            if (base.FirstLoad)
            {
                SetAutoPanelSize();
            }
        }
        protected override void OnRemoveCache(core.data.BaseDataCache dataCache)
        {
            chartControl.RemoveCache(dataCache);
            base.OnRemoveCache(dataCache);
        }
        public override string ToString()
        {
            return StringDecryptor.DecryptString048();
        }
        public override bool EnabledAction(string actionCode)
        {
            // A null action code counts as enabled. The listed codes are disabled for this panel,
            // and every other code is allowed.
            if (actionCode == null)
            {
                return true;
            }
            if (actionCode == StringDecryptor.DecryptString025() || actionCode == StringDecryptor.DecryptString026() || actionCode == StringDecryptor.DecryptString027())
            {
                return false;
            }
            if (actionCode == StringDecryptor.DecryptString043() || actionCode == StringDecryptor.DecryptString044() || actionCode == StringDecryptor.DecryptString045() || actionCode == StringDecryptor.DecryptString046() || actionCode == StringDecryptor.DecryptString047())
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Empty overrides, so the base menu code is not run for this panel.
        /// </summary>
        protected override void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
        protected override void CreateMenu(System.Windows.Forms.ContextMenuStrip contextMenuStrip)
        {
        }
        public override void Localize(string locale)
        {
            base.Localize(locale);
            // Unless the user renamed the panel, the visible name is cleared on every locale
            // change.
            if (!base.Renamed)
            {
                VisName = "";
            }
            // Owned forms are localized as well as child controls.
            foreach (System.Windows.Forms.Control control in base.Controls)
            {
                LocalizeControl(control, locale);
            }
            foreach (System.Windows.Forms.Form ownedForm in base.OwnedForms)
            {
                LocalizeControl(ownedForm, locale);
            }
        }
        public override bool ProcessCommandKey(ref System.Windows.Forms.Message m, System.Windows.Forms.Keys keyData)
        {
            // The chart sees the key first. If it handles it, the base is skipped and false is
            // returned; otherwise the base result is returned.
            return !chartControl.HandleCommandKey(ref m, keyData) && base.ProcessCommandKey(ref m, keyData);
        }
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message m, System.Windows.Forms.Keys keyData)
        {
            // Message 256 with the Control key sets ControlPressed and message 257 clears it. The
            // key is then processed by the base as usual.
            if (m.Msg == 256)
            {
                if (keyData == (System.Windows.Forms.Keys.ControlKey | System.Windows.Forms.Keys.Control))
                {
                    ControlPressed = true;
                }
            }
            if (m.Msg == 257)
            {
                if (keyData == (System.Windows.Forms.Keys.ControlKey | System.Windows.Forms.Keys.Control))
                {
                    ControlPressed = false;
                }
            }
            return base.ProcessCmdKey(ref m, keyData);
        }
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Key events with key value 17 set and clear the same flag.
            if (e.KeyValue == 17)
            {
                ControlPressed = true;
            }
            base.OnKeyDown(e);
        }
        protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyValue == 17)
            {
                ControlPressed = false;
            }
            base.OnKeyUp(e);
        }
        protected override void OnShown(System.EventArgs e)
        {
            // Only the chart is told; the base OnShown is not called.
            chartControl.OnShown();
        }
        private delegate void RefreshAction();
    }
}
