/*
 * Defines several independent UI and settings types. Two table descriptors fill their column lists
 * with per-column comparers. A toggle-settings class shows four booleans through a two-choice text
 * converter. A panel hosts a WebBrowser with a one-item menu. A dialog holds two date pickers,
 * registers itself with a workspace while open and builds its title from localized strings. A
 * list-settings class deep-copies itself and exposes each value both as a public property and
 * through attribute-marked private accessors used for conversion.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using core;
using controls.element;
using utils.settings;
using controls.settings;
using guicore;
using guicore.controls.element;
using guicore.controls.panels;
using guicore.dataview;
using guicore.interfaces;
using interfaces;
using utils;
using utils.resources;

namespace Trading
{
    #region Exposition table descriptor
    internal class ExpositionItemDescriptor : TableItemDescriptorAbstract
    {
        internal ExpositionItemDescriptor()
        {
            // The two columns share every parameter except title and comparer: ExpositionComparer
            // sorts the first and DoubleComparer the second. Reindex runs once, after both columns
            // are added.
            Columns.Add(new ColumnParams(StringTable.GetText125(), false, true, true, false, false, 150, 20, 300, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new ExpositionComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText126(), false, true, true, false, false, 150, 20, 300, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new DoubleComparer()));
            Reindex();
        }
    }
    #endregion

    #region Informer settings
    /// <summary>
    /// The same key and type appear in both the Settings and ClassConverter attributes, so a change
    /// to one should be matched in the other.
    /// </summary>
    [controls.settings.Settings("trivs", typeof(PanelToggleSettings))]
    [TabPage("setv001", "setv002")]
    [ClassConverter("trivs", typeof(PanelToggleSettings))]
    internal class PanelToggleSettings : ICloneable
    {
        #region Private members
        /// <summary>
        /// All four options start false, both in new instances and in clones before copying.
        /// </summary>
        private bool _profit = false;
        private bool _pips = false;
        private bool _position = false;
        private bool _allowDrop = false;
        #endregion
        #region IClonable
        /// <summary>
        /// Clone
        /// </summary>
        public object Clone()
        {
            // Clone copies each field one by one, so any option field added later must also be
            // copied here or clones will lose it.
            PanelToggleSettings clone = new PanelToggleSettings();
            clone._profit = _profit;
            clone._pips = _pips;
            clone._position = _position;
            clone._allowDrop = _allowDrop;
            return clone;
        }
        #endregion
        #region Type converter
        private class BoolValueConverter : VariantTypeConverter
        {
            public override string[] Keys
            {
                get
                {
                    // Keys and Values are matched by position: the first text maps to true and the
                    // second to false. Reordering one array without the other would swap the
                    // meanings.
                    return new string[] { StringTable.GetText123(), StringTable.GetText124() };
                }
            }
            public override object[] Values
            {
                get
                {
                    return new object[] { true, false };
                }
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Each boolean is shown and parsed through BoolValueConverter's two texts rather than as
        /// plain true/false.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(BoolValueConverter))]
        public bool Profit
        {
            get { return _profit; }
            set { _profit = value; }
        }
        [System.ComponentModel.TypeConverter(typeof(BoolValueConverter))]
        public bool Pips
        {
            get { return _pips; }
            set { _pips = value; }
        }
        [System.ComponentModel.TypeConverter(typeof(BoolValueConverter))]
        public bool Position
        {
            get { return _position; }
            set { _position = value; }
        }
        [System.ComponentModel.TypeConverter(typeof(BoolValueConverter))]
        public bool AllowDrop
        {
            get { return _allowDrop; }
            set { _allowDrop = value; }
        }
        #endregion
    }
    #endregion

    #region Web browser panel
    internal partial class WebBrowserPanel : ApplicationPanel
    {
        private WebBrowser _webBrowser;

        public WebBrowserPanel(IDataCacheAccessControl controlPoint, bool newPanelCreated)
            : base(controlPoint, newPanelCreated)
        {
            // The same 257 is written to the visible and the enabled title buttons, so every shown
            // button is also usable.
            dockState = Crownwood.DotNetMagic.Docking.State.DockLeft;
            titleToolStrip.SetVisibleButtons = 257;
            titleToolStrip.EnabledButtons = 257;
            Size = new System.Drawing.Size(800, 500);
            StartPosition = FormStartPosition.CenterScreen;
        }

        protected override void OnCreateMainControl(IDataCacheAccessControl controlPoint)
        {
            // The browser fills the panel and is added straight to Controls; it is not assigned to
            // LayoutControl.
            _webBrowser = new WebBrowser();
            _webBrowser.Dock = DockStyle.Fill;
            _webBrowser.Location = new System.Drawing.Point(0, 0);
            _webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            _webBrowser.Name = StringTable.GetText122();
            _webBrowser.TabIndex = 1;
            Controls.Add(_webBrowser);
        }

        public override string Symbol
        {
            get
            {
                // The symbol is always the session's default symbol from ControlPoint.Settings,
                // whatever the panel shows.
                return ControlPoint.Settings.DefaultSymbol;
            }
        }

        protected override void CreateMenu(ContextMenuStrip contextMenuStrip)
        {
            // The menu is cleared and the base is not called, so it holds only the single item
            // built here.
            contextMenuStrip.Items.Clear();
            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            menuItem.Tag = StringTable.GetText121();
            menuItem.Click += MenuItemBrowser_Click;
            contextMenuStrip.Items.Add(menuItem);
        }

        public override string ToString()
        {
            return StringTable.GetText120();
        }
    }
    #endregion

    #region Work table descriptor
    internal class PortfolioItemDescriptor : TableItemDescriptorAbstract
    {
        protected override string[] GetGroupingKeys()
        {
            // Eight grouping keys, built from resource strings anew on each call.
            return new string[] { StringTable.GetText044(), StringTable.GetText106(), StringTable.GetText107(), StringTable.GetText108(), StringTable.GetText109(), StringTable.GetText110(), StringTable.GetText111(), StringTable.GetText112() };
        }
        internal PortfolioItemDescriptor()
        {
            // Columns are added in this order, each with its own comparer. Two columns use
            // ColumnTotalType.Average with the same GetText036 text. The last column differs from
            // the rest in its flag pattern and has 70 for all three numeric values. Reindex
            // follows the last Add.
            Columns.Add(new ColumnParams(StringTable.GetText091(), false, true, true, true, false, 70, 20, 150, false, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new AccountComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText092(), false, true, true, true, false, 70, 20, 150, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new IntegerTextComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText093(), false, true, true, true, false, 70, 20, 150, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new InstrumentComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText094(), false, true, true, true, false, 70, 20, 150, true, false, ColumnTotalType.Average, StringTable.GetText036(), System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new DoubleComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText095(), false, true, true, true, false, 70, 20, 150, true, false, ColumnTotalType.None,null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new DoubleComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText096(), false, true, true, true, false, 70, 20, 150, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new IntComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText097(), false, true, true, true, false, 70, 20, 150, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new DateTimeComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText098(), false, true, true, true, false, 70, 20, 150, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new DateTimeComparer()));
			Columns.Add(new ColumnParams(StringTable.GetText099(), false, true, true, true, false, 70, 20, 150, false, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new LongComparer()));
			Columns.Add(new ColumnParams(StringTable.GetText100(), false, true, true, true, false, 70, 20, 150, false, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new DoubleComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText101(), true, true, true, true, false, 70, 20, 150, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new DoubleComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText013(), true, true, true, true, false, 70, 20, 150, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new DoubleComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText015(), true, true, true, true, false, 70, 20, 150, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new DoubleComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText102(), true, true, true, true, false, 70, 20, 150, false, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new DoubleComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText103(), true, true, true, true, false, 70, 20, 150, false, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new DoubleComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText104(), true, true, true, true, false, 70, 20, 150, true, false, ColumnTotalType.Average, StringTable.GetText036(), System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new DoubleComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText105(), true, true, true, true, false, 70, 20, 150, false, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new DoubleComparer()));
            Columns.Add(new ColumnParams(StringTable.GetText012(), false, false, false, false, true, 70, 70, 70, true, false, ColumnTotalType.None, null, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, System.Drawing.ContentAlignment.MiddleCenter, new DoubleComparer()));
            Reindex();
        }
    }
    #endregion

    #region Validity manager
    internal partial class ExpiryDialog : controls.element.StyledForm, ILocalizable
    {
        /// <summary>
        /// May be null; when set, the dialog adds itself to it in the constructor and removes
        /// itself in OnClosed.
        /// </summary>
        private IWorkSpace _workSpace;
        private SessionSettings _settings;
        private TableItemArgs _tableArgs;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelValidTill;
        private System.Windows.Forms.Label labelExpirationDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerValidTill;
        private System.Windows.Forms.DateTimePicker dateTimePickerExpirationDate;
        private MyButton btnOk;
        private MyButton btnCancel;
        
        public ExpiryDialog(TableItemArgs tableArgs, SessionSettings settings, IWorkSpace workSpace)
        {
            // InitializeComponent runs before any control field is touched by Localize or the
            // default values below.
            InitializeComponent();
            _tableArgs = tableArgs;
            _settings = settings;
            _workSpace = workSpace;
            if (_workSpace != null)
            {
                _workSpace.AddForm(this);
            }
            Icon = (System.Drawing.Icon)ResourceConverter.GetResource(StringTable.GetText090());
            // Neither settings nor tableArgs may be null: this call reads settings.Locale, and
            // Localize reads _tableArgs.TableItem.
            Localize(settings.Locale);
            StartPosition = FormStartPosition.CenterScreen;
            CancelButton = btnCancel;
            AcceptButton = btnOk;
            // Values
            dateTimePickerExpirationDate.Value = DateTime.Now.AddMinutes(1);
            // After the expiration picker is set one minute ahead, the valid-till picker gets
            // today's date with its time at midnight.
            dateTimePickerValidTill.Value = DateTime.Now.Date;
        }
        public override string ToString()
        {
            return StringTable.GetText083();
        }
        protected override void OnClosed(EventArgs e)
        {
            if (_workSpace != null)
            {
                // The form is removed from the workspace before base.OnClosed runs.
                _workSpace.RemoveForm(this);
            }
            base.OnClosed(e);
        }

        public void Localize(string locale)
        {
            Text = ResourceConverter.GetString(StringTable.GetText083());
            // The vendor name is inserted between two resource strings only when both the table
            // item and its data cache exist; otherwise the title is just the resource text.
            if (_tableArgs.TableItem != null && _tableArgs.TableItem.DataCache != null)
            {
                Text = Text + StringTable.GetText084() + _tableArgs.TableItem.DataCache.VendorName + StringTable.GetText085();
            }
            labelValidTill.Text = ResourceConverter.GetString(StringTable.GetText086());
            labelExpirationDate.Text = ResourceConverter.GetString(StringTable.GetText087());
            btnOk.Text = ResourceConverter.GetString(StringTable.GetText088());
            btnCancel.Text = ResourceConverter.GetString(StringTable.GetText089());
        }
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, then the base form
            // follows.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    #endregion

    #region Special settings
    /// <summary>
    /// Registered for conversion under key fx. Each of its three values is reachable both through a
    /// public property and through a private getter/setter pair that shares one key, with 1 on the
    /// getter and 2 on the setter.
    /// </summary>
    [ClassConverter("fx", typeof(ItemListSettings))]
    internal class ItemListSettings: ICloneable
    {
        private ICloneable _customSettings;
        private string[] _symbols;
        private InstrumentOrderSettings[] _orderSettings;

        public object Clone()
        {
            // Makes a deep copy. The symbol array is copied, each order is cloned and null entries
            // stay null at the same index, and the custom settings are cloned; members that are
            // null stay null.
            ItemListSettings clone = new ItemListSettings();
            
            if (_symbols != null)
            {
                clone._symbols = new string[_symbols.Length];
                _symbols.CopyTo(clone._symbols, 0);
            }
            if (_orderSettings != null)
            {
                clone._orderSettings = new InstrumentOrderSettings[_orderSettings.Length];
                for (int i = 0; i < clone._orderSettings.Length; i++)
                {
                    InstrumentOrderSettings order = _orderSettings[i];
                    if(order != null)
                    {
                        clone._orderSettings[i] = (InstrumentOrderSettings)order.Clone();
                    }
                    else
                    {
                        clone._orderSettings[i] = null;
                    }
                }
            }
            if (_customSettings != null)
            {
                // The cast requires the custom settings' Clone to return an ICloneable.
                clone._customSettings = (ICloneable)_customSettings.Clone();
            }
            return clone;
        }

        /// <summary>
        /// These properties hand out and take the arrays themselves; only Clone makes copies.
        /// </summary>
        public ICloneable Settings
        {
            get { return _customSettings; }
            set { _customSettings = value; }
        }
        public InstrumentOrderSettings[] OrderSettings
        {
            get { return _orderSettings; }
            set { _orderSettings = value; }
        }
        public string[] Symbols
        {
            get { return _symbols; }
            set { _symbols = value; }
        }
        /// <summary>
        /// Each accessor pair reads and writes the same field as the matching public property, so
        /// both routes share one state.
        /// </summary>
        [ObjectConverter("fx001", 1)]
        private ICloneable getCustomSettings() { return _customSettings; }
        [ObjectConverter("fx001", 2)]
        private void setCustomSettings(ICloneable value) { _customSettings = value; }
        [ArrayConverter("fx002", typeof(string), 1)]
        private string[] getSymbols() { return _symbols; }
        [ArrayConverter("fx002", typeof(string), 2)]
        private void setSymbols(string[] value) { _symbols = value; }
        [ArrayConverter("fx003", typeof(InstrumentOrderSettings), 1)]
        private InstrumentOrderSettings[] getOrderSettings() { return _orderSettings; }
        [ArrayConverter("fx003", typeof(InstrumentOrderSettings), 2)]
        private void setOrderSettings(InstrumentOrderSettings[] value) { _orderSettings = value; }
    }
    #endregion

}
