using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using guicore;
using core;
using core.data;
using core.interfaces;
using controls.element;
using interfaces;

namespace Trading
{
	/// <summary>
	/// Two-sided entry of an order: sell on the left, buy on the right (type, validity, price, quantity)
	/// </summary>
	internal partial class OrderEntryPanel
	{
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			m_label1 = new Label();
			m_label2 = new Label();
			m_label3 = new Label();
			m_label4 = new Label();
			m_orderTypeCombo1 = new ComboBox();
			m_tifCombo1 = new ComboBox();
			m_combo1 = new ComboBox();
			m_numeric1 = new PFNumeric();
			m_firstButton = new MyButton();
			m_orderTypeCombo2 = new ComboBox();
			m_tifCombo2 = new ComboBox();
			m_combo2 = new ComboBox();
			m_numeric2 = new PFNumeric();
			m_secondButton = new MyButton();
			m_eventHandler = new EventHandler(OnButtonClick);

			Panel body = new Panel();
			body.Dock = DockStyle.Fill;
			Label[] labels = { m_label1, m_label2, m_label3, m_label4 };
			Control[] first = { m_orderTypeCombo1, m_tifCombo1, m_combo1, m_numeric1, m_firstButton };
			Control[] second = { m_orderTypeCombo2, m_tifCombo2, m_combo2, m_numeric2, m_secondButton };
			for (int row = 0; row < 5; row++)
			{
				int top = 4 + row * 26;
				if (row < labels.Length)
				{
					labels[row].SetBounds(4, top + 3, 76, 20);
					body.Controls.Add(labels[row]);
				}
				first[row].SetBounds(84, top, 100, 22);
				second[row].SetBounds(190, top, 100, 22);
				body.Controls.Add(first[row]);
				body.Controls.Add(second[row]);
			}
			m_orderTypeCombo1.DropDownStyle = ComboBoxStyle.DropDownList;
			m_orderTypeCombo2.DropDownStyle = ComboBoxStyle.DropDownList;
			m_tifCombo1.DropDownStyle = ComboBoxStyle.DropDownList;
			m_tifCombo2.DropDownStyle = ComboBoxStyle.DropDownList;
			m_orderTypeCombo1.SelectedIndexChanged += new EventHandler(OnOrderTypeChanged);
			m_orderTypeCombo2.SelectedIndexChanged += new EventHandler(OnOrderTypeChanged);
			m_firstButton.Click += m_eventHandler;
			m_secondButton.Click += m_eventHandler;
			m_firstButton.BackColor = Color.FromArgb(255, 128, 128);
			m_secondButton.BackColor = Color.FromArgb(128, 255, 128);
			AddControl(body);
			SetHeight(17 + 4 + 5 * 26);
			Enabled = false;
		}

		/// <summary>
		/// Access point of the panel that holds the entry
		/// </summary>
		internal IDataCacheAccessControl ControlPoint
		{
			set { m_controlPoint = value; }
		}

		/// <summary>
		/// Account and instrument of the orders
		/// </summary>
		internal void SetAccountAndInstrument(Account account, Instrument instrument)
		{
			m_account = account;
			m_instrument = instrument;
			Enabled = account != null && instrument != null && instrument.Updated;
			if (!Enabled)
			{
				return;
			}
			bool showLots = m_controlPoint != null ? m_controlPoint.Settings.ShowLots : true;
			GuiCore.SetupQtyNumeric(m_numeric1, instrument, showLots);
			GuiCore.SetupQtyNumeric(m_numeric2, instrument, showLots);
			SetPrices(m_combo1, instrument.Bid);
			SetPrices(m_combo2, instrument.Ask);
			OnOrderTypeChanged(m_orderTypeCombo1, EventArgs.Empty);
			OnOrderTypeChanged(m_orderTypeCombo2, EventArgs.Empty);
		}

		private void SetPrices(ComboBox combo, double price)
		{
			string text = Instrument.FormatValue(price, m_instrument);
			combo.Items.Clear();
			combo.Items.Add(text);
			combo.Text = text;
		}

		/// <summary>
		/// A market order takes the current quote: its price is not entered
		/// </summary>
		private void OnOrderTypeChanged(object sender, EventArgs e)
		{
			bool market = ((ComboBox)sender).SelectedIndex == 0;
			if (sender == m_orderTypeCombo1)
			{
				m_combo1.Enabled = !market;
				m_tifCombo1.Enabled = !market;
			}
			else
			{
				m_combo2.Enabled = !market;
				m_tifCombo2.Enabled = !market;
			}
		}

		/// <summary>
		/// Sends the order of the side whose button is pressed
		/// </summary>
		private void OnButtonClick(object sender, EventArgs e)
		{
			if (m_account == null || m_instrument == null)
			{
				return;
			}
			bool sell = sender == m_firstButton;
			ComboBox typeCombo = sell ? m_orderTypeCombo1 : m_orderTypeCombo2;
			ComboBox tifCombo = sell ? m_tifCombo1 : m_tifCombo2;
			ComboBox priceCombo = sell ? m_combo1 : m_combo2;
			PFNumeric quantity = sell ? m_numeric1 : m_numeric2;
			int operation = sell ? Const.VALUE_SELL : Const.VALUE_BUY;
			double amount = (double)quantity.Value;
			if (m_controlPoint != null && !m_controlPoint.Settings.ShowLots)
			{
				amount = amount / m_instrument.LotSize;
			}
			int orderType = Const.OrderTypeName((string)typeCombo.SelectedItem);
			ParamEventArgs args;
			if (orderType == Const.VALUE_MARKET)
			{
				args = new MarketOrderArgs(m_instrument, operation, sell ? m_instrument.Bid : m_instrument.Ask, amount, 0, 0, m_account, null);
			}
			else
			{
				double price;
				if (!double.TryParse(priceCombo.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out price))
				{
					price = sell ? m_instrument.Bid : m_instrument.Ask;
				}
				int tif = Const.TIFName((string)tifCombo.SelectedItem);
				args = new DelayedOrderArgs(m_instrument, operation, price, amount, m_account, null, tif, orderType, "", 0, 0, price);
			}
			GuiCore.DoAction(this, StringTable.GetText009(), args);
		}
	}
}
