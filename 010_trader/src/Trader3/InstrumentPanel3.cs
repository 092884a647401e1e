/*
 * Shows instruments as editable order rows in a LayoutTable inside an application panel, and saves
 * and restores those rows as panel settings. The table is built in OnCreateMainControl and handed
 * to the base panel. The constructor, changeSymbol and drag-and-drop add rows, and
 * LayoutPanel_OnCreateItemRequestEvent turns each added object into a row of typed cells. The
 * SpecialSettings setter rebuilds the rows from saved orders and keeps orders whose symbols cannot
 * yet be resolved in _waitingSettings. OnLoadCache replays the settings when a cache finishes
 * loading, so those orders can become rows. The Plugin class in the second namespace forwards its
 * whole plugin interface to a Trading.PluginHost it creates.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using core;
using core.data;
using core.interfaces;
using controls.element;
using controls.settings;
using guicore.dataview;
using utils.settings;
using interfaces;
using guicore;
using guicore.controls.element;
using guicore.controls.panels;
using guicore.interfaces;
using utils;
using utils.resources;

namespace Trading
{
    /// <summary>
    /// Information panel
    /// </summary>
    internal partial class InstrumentPanel3 : ApplicationPanel
    {
#region Private members
        /// <summary>
        /// The only place this is assigned is OnCreateMainControl, yet the constructor body already
        /// reads it, so construction relies on the base constructor having run that method.
        /// </summary>
        private LayoutTable _layoutTable;
        /// <summary>
        /// Lowered only while changeSymbol selects or adds a row, and raised again before the base
        /// call; it is true at all other times in this code.
        /// </summary>
        private bool _fireSelectOnRowClickEvent = true;
        // saved rows whose instruments come with the loaded data cache
        private ItemListSettings2 _waitingSettings;
#endregion

#region Constructor/Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controlPoint">Object to access data cache</param>
        /// <param name="newPanelCreated">When TRUE that control is created for new panel, else panel is recreating for settings changing</param>
        internal InstrumentPanel3(IDataCacheAccessControl controlPoint, bool newPanelCreated)
            : base(controlPoint, newPanelCreated)
        {
            // Adding 64 with |= keeps whatever title buttons the base panel already made visible.
            StartPosition = FormStartPosition.CenterScreen;
            // Set visible title buttons
            SetVisibleTitleButtons |= 64;
            // Only a newly created panel gets starting rows here; a panel recreated for a settings
            // change leaves this constructor with an empty table.
            if (newPanelCreated)
            {
                // With FillInformer set, every instrument of the control point becomes a row in a
                // single AddItemList call; the loop only copies the list into a List<object>.
                if (controlPoint.Settings.FillInformer)
                {
                    List<Instrument> instrumentCollection = ControlPoint.InstrumentList;
                    List<object> itemList = new List<object>();
                    foreach (Instrument instrument in instrumentCollection)
                    {
                        itemList.Add(instrument);
                    }
                    _layoutTable.AddItemList(itemList);
                }
                else
                {
                    // Otherwise the panel starts with one row for the session's default symbol,
                    // and GetInstrument's result is passed on unchecked.
                    _layoutTable.AddItem(ControlPoint.GetInstrument(controlPoint.Settings.DefaultSymbol));
                }
            }
        }
#endregion

#region Inherited members
        /// <summary>
        /// Create the main table control
        /// </summary>
        protected override void OnCreateMainControl(IDataCacheAccessControl controlPoint)
        {
            // Columns come from InstrumentItem.InstrumentItemDescriptor, and all handlers are
            // attached before the table is given to the base panel through LayoutControl.
            _layoutTable = new LayoutTable(InstrumentItem.InstrumentItemDescriptor, controlPoint);
            _layoutTable.OnCellDoubleClickEvent += Element_OnCellDoubleClickEvent;
            _layoutTable.OnButtonCellClickEvent += Element_OnButtonCellClickEvent;
            _layoutTable.OnRowSelectEvent += Element_OnRowSelectEvent;
            _layoutTable.OnCellClickEvent += Element_OnCellClickEvent;
            _layoutTable.OnAskRowSelectBySellClickEvent += _layoutTable_OnRowAskSelectEvent;

            _layoutTable.OnCellBeginEditEvent += _layoutTable_OnCellBeginEditEvent;
            _layoutTable.OnCellEndEditEvent += Element_OnCellEndEditEvent1;
            // Double-clicking empty table space runs the same handler as the context menu command
            // tagged GetText137.
            _layoutTable.OnEmptyAreaDoubleClickEvent += MenuItemNewOrder_Click;
            _layoutTable.OnSetCellCursorEvent += LayoutTable_OnSetCellCursorEvent;
            _layoutTable.KeyDown += _layoutTable_KeyDown;
            _layoutTable.AutoShrink = true;

            _layoutTable.Dock = DockStyle.Fill;
            LayoutControl = _layoutTable;
        }

        /// <summary>
        /// Create menu commands for passed context menu
        /// </summary>
        /// <param name="contextMenuStrip">Context menu to add command</param>
        protected override void CreateMenu(ContextMenuStrip contextMenuStrip)
        {
            // The base items are added first and each insert below goes to index 0. The final
            // order is therefore: the GetText136 item, the GetText137 item, a separator, the
            // cancel-all item, a separator, then the base items.
            base.CreateMenu(contextMenuStrip);

            // Create separator
            contextMenuStrip.Items.Insert(0, new ToolStripSeparator());
            ToolStripMenuItem menuItemCancelAll = new ToolStripMenuItem();
            // The Tag is the id that ContextMenuStrip_Opening passes to GetMenuCommandById, so it
            // must stay the same string used there.
            menuItemCancelAll.Tag = StringTable.GetText006();
            menuItemCancelAll.Click += MenuItemCancelAll_Click;
            contextMenuStrip.Items.Insert(0, menuItemCancelAll);

            contextMenuStrip.Items.Insert(0, new ToolStripSeparator());
            ToolStripMenuItem menuItemNewOrder = new ToolStripMenuItem();
            menuItemNewOrder.Tag = StringTable.GetText137();
            menuItemNewOrder.Click += MenuItemNewOrder_Click;
            contextMenuStrip.Items.Insert(0, menuItemNewOrder);
           
            // Create order
            ToolStripMenuItem menuItemNewOrder2 = new ToolStripMenuItem();
            menuItemNewOrder2.Tag = StringTable.GetText136();
            menuItemNewOrder2.Click += MenuItemNewOrder2_Click;
            contextMenuStrip.Items.Insert(0, menuItemNewOrder2);
        }

        /// <summary>
        /// Context manu event
        /// </summary>
        protected override void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The editor is removed after the right click that opens the menu, whose mouse-up still runs in it
            if(_layoutTable.IsEditing)
                BeginInvoke(new MethodInvoker(delegate { _layoutTable.CompleteEditing(true); }));
            // Check if there are selected rows
            List<LayoutRow> selectedRows = _layoutTable.SelectedRows;
            // Only the item tagged GetText136 depends on a selection; the item tagged GetText137
            // is never disabled here.
            bool isRowSelected = (selectedRows != null && selectedRows.Count > 0);
            // Disable and enable "New order" command
            ToolStripMenuItem menuItem = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.GetText136());
            if (menuItem != null)
                menuItem.Enabled = isRowSelected;
            // Check if there are slipped buttons
            List<LayoutCell> slippedButtons = _layoutTable.SlippedButtonList;
            // Cancel-all is enabled only while the table lists at least one slipped button cell; a
            // null list counts as none.
            bool isButtonListed = (slippedButtons != null && slippedButtons.Count > 0);
            // Disable and enable "Cancel" command
            menuItem = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.GetText006());
            if(menuItem != null)
                menuItem.Enabled = isButtonListed;
            // Call base
            base.ContextMenuStrip_Opening(sender, e);
        }
#endregion

#region ILinkedPanel
        /// <param name="notifyLinkingPanels">When true linking panels are being notified. Notifying is disable for notification itself</param>
        public override void changeSymbol(string newName, bool notifyLinkingPanels)
        {
            // An instrument already in the table is only selected. Otherwise it is appended as a
            // new row, so the same symbol is not added twice.
            Instrument instr = ControlPoint.GetInstrument(newName);
            // The flag stays lowered across both possible table changes and is restored before the
            // base call notifies linked panels.
            _fireSelectOnRowClickEvent = false;
            if (_layoutTable.ContainsItem(instr))
            {
                _layoutTable.SelectedObject = instr;
            }
            else
            {
                _layoutTable.AddItem(instr);
            }
            _fireSelectOnRowClickEvent = true;
            base.changeSymbol(newName, notifyLinkingPanels);
        }
#endregion

#region Service methods
        protected override void OnLoadCache(BaseDataCache dataCache)
        {
            base.OnLoadCache(dataCache);
            // Runs only when saved rows are still waiting, the cache reports Loaded and the window
            // handle exists, because BeginInvoke needs a handle. Assigning SpecialSettings to
            // itself runs the getter, which returns the current rows followed by the waiting
            // orders. It then runs the setter, which rebuilds the table. Example: saved A and B
            // with B unknown gives row A and waiting B; once B resolves, the rows become A, B and
            // _waitingSettings becomes null.
            if (_waitingSettings != null && dataCache.Loaded && IsHandleCreated)
                BeginInvoke(new MethodInvoker(delegate { SpecialSettings = SpecialSettings; }));
        }

        /// <summary>
        /// The body is empty and the base is not called, so removing a cache leaves the rows and
        /// waiting orders unchanged.
        /// </summary>
        protected override void OnRemoveCache(BaseDataCache dataCache)
        {
        }

        protected override FirstAlignOption FirstAlignOption
        {
            get
            {
                return FirstAlignOption.Left;
            }
        }

        protected override void DragDropEvent(Object sender, DragEventArgs e)
        {
            // Items without an instrument, or whose instrument is already a row, are skipped, and
            // the remaining instruments are added in one AddItemList call.
            DraggedArgs draggedArgs = (DraggedArgs)e.Data.GetData(typeof(DraggedArgs));

            List<ITableItem> tableItems = GuiCore.GetItems(draggedArgs);
            List<object> itemList = new List<object>();
            foreach (ITableItem item in tableItems)
            {
                Instrument instrument = item.Instrument;
                if (instrument != null)
                {
                    if(!_layoutTable.ContainsItem(item.Instrument))
                    {
                        itemList.Add(instrument);
                    }
                }
            }
            _layoutTable.AddItemList(itemList);
        }
        protected override void DragEnterEvent(Object sender, DragEventArgs e)
        {
            DraggedArgs draggedArgs = (DraggedArgs)e.Data.GetData(typeof(DraggedArgs));
            // Only the first dragged item is checked; if it has an instrument the drop shows as
            // Copy, otherwise Effect is left as it was.
            ITableItem item = GuiCore.GetFirstItem(draggedArgs);
            if (item != null && item.Instrument != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        public override void OnBeforeSettingsChanged()
        {
            // Any open cell edit is finished before the base settings handling runs.
            if (_layoutTable.IsEditing)
                _layoutTable.CompleteEditing(true);
        	base.OnBeforeSettingsChanged();
        }

        public override ICloneable SpecialSettings
        {
            get
            {
                // Every row is cast to InstrumentItem and saved as one InstrumentOrderSettings.
                // Still-waiting orders are appended after them, so saving before the cache loads
                // does not lose them.
                ItemListSettings2 Settings = new ItemListSettings2();
                List<ITableItem> items = _layoutTable.Items;
                List<InstrumentOrderSettings> orderSettingsList = new List<InstrumentOrderSettings>();
                foreach (InstrumentItem order in items)
                {
                    orderSettingsList.Add(new InstrumentOrderSettings(order));
                }
                if (_waitingSettings != null)
                    orderSettingsList.AddRange(_waitingSettings.Orders);
                Settings.Orders = orderSettingsList.ToArray();
                return Settings;
            }
            set
            {
                // A null value, or one that is not ItemListSettings2, only clears _waitingSettings
                // and leaves the rows as they are. Null Orders empties the table. Entries with a
                // null Symbol are dropped, and entries whose symbol GetInstrument cannot resolve
                // are kept in their original order as waiting.
                ItemListSettings2 Settings = value as ItemListSettings2;
                _waitingSettings = null;
                if (Settings != null)
                {
                    List<object> itemList = new List<object>();
                    List<InstrumentOrderSettings> waitingList = new List<InstrumentOrderSettings>();
                    InstrumentOrderSettings[] orderSettingsList = Settings.Orders;
                    if (orderSettingsList != null)
                    {
                        foreach (InstrumentOrderSettings orderSettings in orderSettingsList)
                        {
                            String symbol = orderSettings.Symbol;
                            if (symbol != null)
                            {
                                Instrument instr = ControlPoint.GetInstrument(symbol);
                                if (instr == null)
                                {
                                    waitingList.Add(orderSettings);
                                    continue;
                                }
                                // Resolved entries become rows carrying their saved price, order
                                // type, quantity, stop-loss and take-profit offsets and trailing
                                // stop.
                                InstrumentItem order = new InstrumentItem(instr, ControlPoint);
                                order.OrderPrice = orderSettings.Price;
                                order.OrderType = orderSettings.Type;
                                order.Quantity = orderSettings.Quantity;
                                order.SLOffset = orderSettings.StopLoss;
                                order.TPOffset = orderSettings.TakeProfit;
                                order.TrailingStop = orderSettings.TrailingStop;
                                // UpdateItem(true) runs only after all saved fields are copied,
                                // and before the row reaches the table.
                                order.UpdateItem(true);
                                itemList.Add(order);
                            }
                        }
                    }
                    // Clear followed by AddItemList replaces every row, including rows the
                    // constructor added.
                    _layoutTable.Clear();
                    _layoutTable.AddItemList(itemList);
                    // _waitingSettings is set only when at least one symbol was unresolved, and
                    // that is the condition OnLoadCache checks.
                    if (waitingList.Count > 0)
                    {
                        _waitingSettings = new ItemListSettings2();
                        _waitingSettings.Orders = waitingList.ToArray();
                    }
                }
            }
        }

        protected override void LayoutPanel_OnCreateItemRequestEvent(object sender, LayoutCreateItemArgs e)
        {
            Instrument instrument = null;
            InstrumentItem order = null;
            // Create new instrument item
            if (e.DataObject is InstrumentItem)
            {
                // An InstrumentItem, as built by the settings setter, is used as is. Any other
                // object is cast to Instrument and wrapped in a new InstrumentItem.
                order = (InstrumentItem)e.DataObject;
                instrument = order.Instrument;
            }
            else
            {
                instrument = (Instrument)e.DataObject;
                order = new InstrumentItem(instrument, ControlPoint);
            }
            // Create layout row
            LayoutRow layoutRow = new LayoutRow(order, ControlPoint);
            LayoutColumnCollection columnCollection = _layoutTable.Columns;
            for (int columnIndex = 0; columnIndex < columnCollection.Count; columnIndex++)
            {
                // One cell is made per column, typed by TableItemIndex: 20–22 give buttons, 4 a
                // bar, 5–6 and 9–12 prices, 7–8 numeric cells, and any other index a plain cell.
                // Example: indexes 3, 10 and 21 give a LayoutCell, a LayoutCellPrice and a
                // LayoutCellButton in that order.
                int index = columnCollection[columnIndex].TableItemIndex;
                // Create cell
                if (index >= 20 && index <= 22)
                {
                    layoutRow.Add(new LayoutCellButton(order, index));
                }
                else if (index == 4)
                {
                    layoutRow.Add(new LayoutCellBar(order, index));
                }
                else if ((index >= 5 && index <= 6) || (index >= 9 && index <= 12))
                {
                    layoutRow.Add(new LayoutCellPrice(order, index));
                }
                else if (index >= 7 && index <= 8)
                {
                    layoutRow.Add(new LayoutCellNumeric(order, index));
                }
                else
                {
                    layoutRow.Add(new LayoutCell(order, index));
                }
            }
            e.VisualObject = layoutRow;
        }

        public override string ToString()
        {
            return StringTable.GetText127();
        }
#endregion

    }
}

namespace plugin
{
    /// <summary>
    /// Implements IPlugin and IDisposable by forwarding every member to the PluginHost built from
    /// this instance in the constructor; Dispose disposes that host.
    /// </summary>
    public class Plugin : IPlugin, IDisposable
    {
        private Trading.PluginHost _host;

        public Plugin()
        {
            _host = new Trading.PluginHost(this);
        }

        public string[] Locales
        {
            get
            {
                return _host.Locales;
            }
        }
        public string[] GetAvailableStrings(string locale)
        {
            return _host.GetAvailableStrings(locale);
        }
        public string GetString(string stringId, string locale, params object[] args)
        {
            return _host.GetString(stringId, locale, args);
        }
        public string[] AvailableResources
        {
            get
            {
                return _host.AvailableResources;
            }
        }
        public object GetResource(string stringId)
        {
            return _host.GetResource(stringId);
        }
        public string[] AvailableEnabled
        {
            get
            {
                return _host.AvailableEnabled;
            }
        }
        public BoolState GetEnabled(string stringId)
        {
            return _host.GetEnabled(stringId);
        }
        public string[] AvailableActions
        {
            get
            {
                return _host.AvailableActions;
            }
        }
        public ActionResult DoAction(object sender, string actionId, EventArgs args)
        {
            return _host.DoAction(sender, actionId, args);
        }
        public int Priority
        {
            get
            {
                return _host.Priority;
            }
        }
        public string PluginDescription
        {
            get
            {
                return _host.PluginDescription;
            }
        }
        public IWorkSpace WorkSpace
        {
            get
            {
                return _host.WorkSpace;
            }
        }
        public SessionSettings Settings
        {
            get
            {
                return _host.Settings;
            }
        }
        public IDataCacheAccessControl ControlPoint
        {
            get
            {
                return _host.ControlPoint;
            }
        }
        public bool Init(IDataCacheAccessControl controlPoint, IWorkSpace workSpace)
        {
            // A null controlPoint leads to null settings being passed as well, rather than a read
            // of its Settings.
            return _host.Init(controlPoint, controlPoint != null ? controlPoint.Settings : null, workSpace);
        }
        public Type[] SettingTypes
        {
            get
            {
                return _host.SettingTypes;
            }
        }
        public void Dispose()
        {
            _host.Dispose();
        }
    }
}
