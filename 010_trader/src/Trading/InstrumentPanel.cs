/*
 * Hosts the order entry panel, an action panel and an order cell for one account and one
 * instrument, and keeps them in step. The account comes from the account combo box. changeSymbol
 * resolves a symbol against that account's data cache and hands the resulting account and
 * instrument to both child panels, while the order cell gets the instrument directly. Symbols
 * arrive from drag and drop of table items or from callers of changeSymbol. Position and order
 * events of the control point are subscribed in OnConnectToCore and released in
 * OnDisconnectFromCore, which also disposes the invoker that cache loads and removals are routed
 * through.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using utils.resources;

namespace Trading
{
    internal partial class InstrumentPanel : guicore.controls.panels.ApplicationPanel
    {
        private OrderEntryPanel orderEntryPanel;
        private Panel mainPanel;
        private GroupBox instrumentGroupBox;
        private InstrumentActionPanel actionPanel;
        private Label symbolLabel;
        private Label accountLabel;
        private ComboBox accountComboBox;
        private ComboBox symbolComboBox;
        private GroupBox accountGroupBox;
        private Container components;
        private Panel bottomPanel;
        private Label infoLabel;
        private OrderCell orderCell;
        /// <summary>
        /// Carries the LoadCacheInternal and RemoveCacheInternal calls for this panel; it is
        /// disposed in OnDisconnectFromCore.
        /// </summary>
        private utils.DynamicInvoker invoker;
        /// <summary>
        /// changeSymbol sets this to false while it rewrites the symbol combo box selection, and
        /// back to true afterwards.
        /// </summary>
        private bool symbolChangeEnabled;

        public override VisualStyle Style
        {
            get
            {
                return base.Style;
            }
            set
            {
                // The base setter runs first so that BackColor already reflects the new style when
                // it is copied onto the order cell; the cell itself is styled last, after the
                // child panels and the three styled controls.
                Control cellControl = orderCell;
                base.Style = value;
                cellControl.BackColor = BackColor;
                orderEntryPanel.Style = value;
                actionPanel.Style = value;
                controls.element.StyledForm.ApplyStyleToControl(symbolComboBox, value);
                controls.element.StyledForm.ApplyStyleToControl(accountComboBox, value);
                controls.element.StyledForm.ApplyStyleToControl(instrumentGroupBox, value);
                orderCell.Style = value;
            }
        }

        protected override void CreateMenu(ContextMenuStrip contextMenuStrip)
        {
        }

        public override void Localize(string locale)
        {
            // The base text is localized first, then the two child panels, then the four captions
            // of this panel.
            base.Localize(locale);
            actionPanel.Localize(locale);
            orderEntryPanel.Localize(locale);
            accountGroupBox.Text = ResourceConverter.GetString(StringTable.GetText191(), new object[0]);
            instrumentGroupBox.Text = ResourceConverter.GetString(StringTable.GetText192(), new object[0]);
            accountLabel.Text = ResourceConverter.GetString(StringTable.GetText193(), new object[0]);
            symbolLabel.Text = ResourceConverter.GetString(StringTable.GetText194(), new object[0]);
        }

        protected override void DragDropEvent(object sender, DragEventArgs e)
        {
            // Only the first dragged item counts; a drop with no item, or with an item that has no
            // instrument, is ignored.
            guicore.controls.element.ITableItem item = guicore.GuiCore.GetFirstItem((core.interfaces.DraggedArgs)e.Data.GetData(typeof(core.interfaces.DraggedArgs)));
            if (item != null && item.Instrument != null)
            {
                // Linked panels are not notified of a symbol set by drag and drop.
                changeSymbol(item.Instrument.ToString(), false);
            }
        }

        protected override void DragEnterEvent(object sender, DragEventArgs e)
        {
            guicore.controls.element.ITableItem item = guicore.GuiCore.GetFirstItem((core.interfaces.DraggedArgs)e.Data.GetData(typeof(core.interfaces.DraggedArgs)));
            if (item != null && item.Instrument != null)
            {
                // Copy is offered only for items that carry an instrument, the same test
                // DragDropEvent applies on drop; otherwise the effect is left as it was.
                e.Effect = DragDropEffects.Copy;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override bool EnabledAction(string actionCode)
        {
            // No action code is enabled for this panel.
            return false;
        }

        protected override void OnConnectToCore()
        {
            // Handlers are attached before the base connect runs; each one is detached with an
            // equal delegate in OnDisconnectFromCore.
            base.ControlPoint.AddPositionEvent += new core.data.PositionDelegate(OnAddPosition);
            base.ControlPoint.RemovePositionEvent += new core.data.PositionDelegate(OnRemovePosition);
            base.ControlPoint.AddOrderEvent += new core.data.OrderDelegate(OnAddOrder);
            base.ControlPoint.RemoveOrderEvent += new core.data.OrderDelegate(OnRemoveOrder);
            base.OnConnectToCore();
        }

        protected override void OnDisconnectFromCore()
        {
            base.ControlPoint.AddPositionEvent -= new core.data.PositionDelegate(OnAddPosition);
            base.ControlPoint.RemovePositionEvent -= new core.data.PositionDelegate(OnRemovePosition);
            base.ControlPoint.AddOrderEvent -= new core.data.OrderDelegate(OnAddOrder);
            base.ControlPoint.RemoveOrderEvent -= new core.data.OrderDelegate(OnRemoveOrder);
            ((IDisposable)orderCell.Item).Dispose();
            orderCell.Item.removeItemListener(orderCell);
            invoker.Dispose();
            base.OnDisconnectFromCore();
        }

        protected override void OnLoadCache(core.data.BaseDataCache dataCache)
        {
            // Only a cache that reports Loaded is passed on to LoadCacheInternal, through the
            // invoker.
            if (dataCache.Loaded)
            {
                invoker.Invoke(new core.DataCacheDelegate(LoadCacheInternal), new object[] { dataCache });
            }
            // The panel size is fitted on the first load, whether or not this cache was loaded.
            if (base.FirstLoad)
            {
                SetAutoPanelSize();
            }
        }

        protected override void OnRemoveCache(core.data.BaseDataCache dataCache)
        {
            invoker.Invoke(new core.DataCacheDelegate(RemoveCacheInternal), new object[] { dataCache });
        }

        public override core.data.Account Account
        {
            get
            {
                // Null when nothing is selected in the account combo box.
                return (core.data.Account)accountComboBox.SelectedItem;
            }
            set
            {
                // An account that is not already in the combo box is ignored, and the current
                // selection stays.
                if (accountComboBox.Items.Contains(value))
                {
                    accountComboBox.SelectedItem = value;
                }
            }
        }

        public override void OnSettingsChanged()
        {
            // The item is refreshed before the cell redraws it, so the redraw uses the new
            // settings.
            orderCell.Item.UpdateItem(true);
            orderCell.UpdateWholeItem(orderCell.Item);
            base.OnSettingsChanged();
        }

        public override string ToString()
        {
            return StringTable.GetText166();
        }

        /// <summary>
        /// Synchronized locks on this panel instance, so concurrent symbol changes run one at a
        /// time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public override void changeSymbol(string newName, bool notifyLinkingPanels)
        {
            // With no account selected, the raw name goes to the base unchanged; with one, the
            // name is resolved in that account's data cache.
            core.data.Account account = Account;
            if (account != null)
            {
                if (newName == null)
                {
                    // A null symbol with an account selected clears only the action panel and
                    // returns before the order entry panel is updated.
                    actionPanel.SetAccountAndInstrument(null, null);
                    return;
                }
                // The vendor name is stripped, and this stripped name is what the symbol combo box
                // shows.
                newName = core.utils.Helper.RemoveVendorName(newName);
                core.data.Instrument instrument = account.DataCache.GetInstrumentByName(newName);
                if (orderCell != null)
                {
                    orderCell.SetInstrument(instrument);
                }
                base.changeSymbol(instrument.ToString(), notifyLinkingPanels);
                symbolChangeEnabled = false;
                // The Contains check keeps each name in the list once; a repeated symbol is just
                // reselected.
                if (!symbolComboBox.Items.Contains(newName))
                {
                    symbolComboBox.Items.Add(newName);
                }
                symbolComboBox.SelectedItem = newName;
                symbolChangeEnabled = true;
            }
            else
            {
                base.changeSymbol(newName, notifyLinkingPanels);
            }
            // Both child panels receive the same account and the instrument the base now holds.
            actionPanel.SetAccountAndInstrument(Account, Instrument);
            orderEntryPanel.SetAccountAndInstrument(Account, Instrument);
        }

        private delegate void SetEnabledHandler(bool enabled);

        private delegate void PositionHandler(core.data.Position pos);

        private delegate void AccountInstrumentHandler(core.data.Account account, core.data.Instrument instrument);
    }
}
