using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using utils.resources;

namespace Trading
{
    /// <summary>
    /// Order entry panel: account, symbol, the order cell, the two-sided entry and the position commands
    /// </summary>
    internal partial class InstrumentPanel
    {
        internal InstrumentPanel(interfaces.IDataCacheAccessControl controlPoint, bool newPanelCreated)
            : base(controlPoint, newPanelCreated)
        {
            InitializeComponent();
            Localize(controlPoint.Settings.Locale);
        }

        private void InitializeComponent()
        {
            components = new Container();
            invoker = new utils.DynamicInvoker(1, -1, false);
            mainPanel = new Panel();
            accountGroupBox = new GroupBox();
            accountLabel = new Label();
            accountComboBox = new ComboBox();
            instrumentGroupBox = new GroupBox();
            symbolLabel = new Label();
            symbolComboBox = new ComboBox();
            orderCell = new OrderCell(new guicore.dataview.InstrumentItem(null, ControlPoint), ControlPoint);
            actionPanel = new InstrumentActionPanel();
            orderEntryPanel = new OrderEntryPanel();
            bottomPanel = new Panel();
            infoLabel = new Label();

            SuspendLayout();
            accountLabel.SetBounds(8, 20, 70, 20);
            accountComboBox.SetBounds(80, 17, 200, 21);
            accountComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            accountComboBox.SelectedIndexChanged += new EventHandler(OnAccountChanged);
            accountGroupBox.Controls.Add(accountLabel);
            accountGroupBox.Controls.Add(accountComboBox);
            accountGroupBox.Dock = DockStyle.Top;
            accountGroupBox.Height = 48;

            symbolLabel.SetBounds(8, 20, 70, 20);
            symbolComboBox.SetBounds(80, 17, 200, 21);
            symbolComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            symbolComboBox.SelectedIndexChanged += new EventHandler(OnSymbolChanged);
            symbolComboBox.KeyDown += new KeyEventHandler(OnSymbolKeyDown);
            orderCell.ExternalUsing = true;
            orderCell.SetBounds(8, 44, 272, 130);
            instrumentGroupBox.Controls.Add(symbolLabel);
            instrumentGroupBox.Controls.Add(symbolComboBox);
            instrumentGroupBox.Controls.Add(orderCell);
            instrumentGroupBox.Dock = DockStyle.Top;
            instrumentGroupBox.Height = 182;

            actionPanel.Dock = DockStyle.Top;
            orderEntryPanel.Dock = DockStyle.Top;
            orderEntryPanel.ControlPoint = ControlPoint;

            infoLabel.Dock = DockStyle.Fill;
            infoLabel.TextAlign = ContentAlignment.MiddleLeft;
            bottomPanel.Controls.Add(infoLabel);
            bottomPanel.Dock = DockStyle.Top;
            bottomPanel.Height = 22;

            mainPanel.Dock = DockStyle.Fill;
            mainPanel.AutoScroll = true;
            mainPanel.Controls.Add(bottomPanel);
            mainPanel.Controls.Add(orderEntryPanel);
            mainPanel.Controls.Add(actionPanel);
            mainPanel.Controls.Add(instrumentGroupBox);
            mainPanel.Controls.Add(accountGroupBox);
            Controls.Add(mainPanel);
            mainPanel.BringToFront();
            Size = new Size(300, 520);
            ResumeLayout(false);
        }

        /// <summary>
        /// Instrument of the panel
        /// </summary>
        private core.data.Instrument Instrument
        {
            get { return orderCell != null ? orderCell.Instrument : null; }
        }

        private void OnAccountChanged(object sender, EventArgs e)
        {
            core.data.Account account = Account;
            guicore.dataview.InstrumentItem item = (guicore.dataview.InstrumentItem)orderCell.Item;
            if (account != null && Instrument != null && Instrument.DataCache != account.DataCache)
            {
                changeSymbol(Instrument.Name, true);
            }
            item.SetAccount(account);
            RefreshState(account, Instrument);
        }

        private void OnSymbolChanged(object sender, EventArgs e)
        {
            if (symbolChangeEnabled && symbolComboBox.SelectedItem != null)
            {
                changeSymbol((string)symbolComboBox.SelectedItem, true);
            }
        }

        private void OnSymbolKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && Account != null && Account.DataCache.IsInstrumentAvailable(symbolComboBox.Text))
            {
                changeSymbol(symbolComboBox.Text, true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A loaded cache: its accounts and instruments can be chosen
        /// </summary>
        private void LoadCacheInternal(core.data.BaseDataCache dataCache)
        {
            foreach (core.data.Account account in dataCache.TradableAccounts)
            {
                if (!accountComboBox.Items.Contains(account))
                {
                    accountComboBox.Items.Add(account);
                }
            }
            symbolChangeEnabled = false;
            foreach (core.data.Instrument instrument in dataCache.InstrumentList)
            {
                if (!symbolComboBox.Items.Contains(instrument.Name))
                {
                    symbolComboBox.Items.Add(instrument.Name);
                }
            }
            symbolChangeEnabled = true;
            if (accountComboBox.SelectedIndex < 0 && accountComboBox.Items.Count > 0)
            {
                core.data.Account main = dataCache.MainAccount;
                accountComboBox.SelectedItem = (main != null && accountComboBox.Items.Contains(main)) ? main : accountComboBox.Items[0];
            }
            if (Instrument == null && Account != null)
            {
                // the instrument the panel was opened for, or the default one
                string symbol = string.IsNullOrEmpty(Symbol) ? ControlPoint.Settings.DefaultSymbol : Symbol;
                if (!Account.DataCache.IsInstrumentAvailable(core.utils.Helper.RemoveVendorName(symbol)) && Account.DataCache.InstrumentList.Count > 0)
                {
                    symbol = Account.DataCache.InstrumentList[0].Name;
                }
                changeSymbol(symbol, false);
            }
            SetEnabled(accountComboBox.Items.Count > 0);
        }

        /// <summary>
        /// A removed cache: its accounts go, and its instrument
        /// </summary>
        private void RemoveCacheInternal(core.data.BaseDataCache dataCache)
        {
            List<object> removed = new List<object>();
            foreach (core.data.Account account in accountComboBox.Items)
            {
                if (account.DataCache == dataCache)
                {
                    removed.Add(account);
                }
            }
            foreach (object account in removed)
            {
                accountComboBox.Items.Remove(account);
            }
            if (Instrument != null && Instrument.DataCache == dataCache)
            {
                orderCell.SetInstrument(null);
                changeSymbol(null, false);
                orderEntryPanel.SetAccountAndInstrument(null, null);
            }
            SetEnabled(accountComboBox.Items.Count > 0);
        }

        private void OnAddPosition(core.data.BaseDataCache sender, core.data.Position position)
        {
            OnTradeChanged(position);
        }

        private void OnRemovePosition(core.data.BaseDataCache sender, core.data.Position position)
        {
            OnTradeChanged(position);
        }

        private void OnAddOrder(core.data.BaseDataCache sender, core.data.Order order)
        {
            OnTradeChanged(order);
        }

        private void OnRemoveOrder(core.data.BaseDataCache sender, core.data.Order order)
        {
            OnTradeChanged(order);
        }

        /// <summary>
        /// A position or an order of the panel's instrument came or went
        /// </summary>
        private void OnTradeChanged(core.data.Order order)
        {
            if (invoker != null && order.Instrument == Instrument)
            {
                invoker.Invoke(new AccountInstrumentHandler(RefreshState), new object[] { Account, Instrument });
            }
        }

        private void RefreshState(core.data.Account account, core.data.Instrument instrument)
        {
            actionPanel.SetAccountAndInstrument(account, instrument);
            List<string> positions = new List<string>();
            if (account != null && instrument != null)
            {
                foreach (core.data.Position position in instrument.GetPositionList(account))
                {
                    positions.Add(core.Const.BuySellString(position.BuySell) + " " + position.Amount);
                }
            }
            infoLabel.Text = string.Join(", ", positions.ToArray());
        }

        private void SetEnabled(bool enabled)
        {
            accountComboBox.Enabled = enabled;
            symbolComboBox.Enabled = enabled;
            orderCell.Enabled = enabled;
        }
    }
}
