namespace Trading
{
internal partial class OrderForm {
  /// <summary>
  /// Creates the controls: the order's values, its editable fields (type, amount, price, validity, expiration) and the buttons
  /// </summary>
  private void InitializeComponent() {
    this.components = new System.ComponentModel.Container();
    this.groupBox1 = new System.Windows.Forms.GroupBox();
    System.Windows.Forms.Label[] captions = new System.Windows.Forms.Label[] { this.label20 = new System.Windows.Forms.Label(), this.label1 = new System.Windows.Forms.Label(), this.label17 = new System.Windows.Forms.Label(), this.label3 = new System.Windows.Forms.Label(), this.label5 = new System.Windows.Forms.Label(), this.label7 = new System.Windows.Forms.Label(), this.label8 = new System.Windows.Forms.Label(), this.label9 = new System.Windows.Forms.Label(), this.label11 = new System.Windows.Forms.Label(), this.label12 = new System.Windows.Forms.Label(), this.label14 = new System.Windows.Forms.Label(), this.label15 = new System.Windows.Forms.Label() };
    this.label18 = new System.Windows.Forms.Label();
    this.label2 = new System.Windows.Forms.Label();
    this.label19 = new System.Windows.Forms.Label();
    this.label4 = new System.Windows.Forms.Label();
    this.comboBox1 = new System.Windows.Forms.ComboBox();
    this.numeric1 = new controls.element.PFNumeric();
    this.numeric2 = new controls.element.PFNumeric();
    this.comboBox2 = new System.Windows.Forms.ComboBox();
    this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
    this.label13 = new System.Windows.Forms.Label();
    this.label16 = new System.Windows.Forms.Label();
    this.label10 = new System.Windows.Forms.Label();
    this.label6 = new System.Windows.Forms.Label();
    this.button1 = new controls.element.MyButton();
    this.button2 = new controls.element.MyButton();
    this.button3 = new controls.element.MyButton();
    System.Windows.Forms.Control[] values = new System.Windows.Forms.Control[] { this.label18, this.label2, this.label19, this.label4, this.comboBox1, this.numeric1, this.numeric2, this.comboBox2, this.dateTimePicker1, this.label13, this.label16, this.label10 };
    this.SuspendLayout();
    for (int i = 0; i < captions.Length; i++) {
      captions[i].SetBounds(8, 20 + i * 26, 100, 20);
      values[i].SetBounds(112, 17 + i * 26, 150, 21);
      this.groupBox1.Controls.Add(captions[i]);
      this.groupBox1.Controls.Add(values[i]);
    }
    this.label6.SetBounds(268, 20 + 6 * 26, 80, 20);
    this.groupBox1.Controls.Add(this.label6);
    this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.comboBox1.Items.AddRange(new object[] { core.Const.OrderTypeName(core.Const.VALUE_LIMIT), core.Const.OrderTypeName(core.Const.VALUE_STOP) });
    this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.comboBox2.Items.AddRange(new object[] { core.Const.TIFName(core.Const.VALUE_GTC), core.Const.TIFName(core.Const.VALUE_DAY), core.Const.TIFName(core.Const.VALUE_GTX) });
    this.numeric2.Maximum = 100000000m;
    this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
    this.dateTimePicker1.CustomFormat = "dd.MM.yyyy HH:mm";
    this.groupBox1.SetBounds(8, 8, 356, 30 + captions.Length * 26);
    this.button1.SetBounds(8, 46 + captions.Length * 26, 110, 25);
    this.button2.SetBounds(128, 46 + captions.Length * 26, 110, 25);
    this.button3.SetBounds(248, 46 + captions.Length * 26, 110, 25);
    this.button1.Click += new System.EventHandler(this.OnModifyClick);
    this.button2.Click += new System.EventHandler(this.OnCancelOrderClick);
    this.button3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.button3.Click += new System.EventHandler(this.OnCloseClick);
    this.Controls.Add(this.groupBox1);
    this.Controls.Add(this.button1);
    this.Controls.Add(this.button2);
    this.Controls.Add(this.button3);
    this.CancelButton = this.button3;
    this.ClientSize = new System.Drawing.Size(372, 80 + captions.Length * 26);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.ResumeLayout(false);
  }

  /// <summary>
  /// Shows the instrument's market price; null stops it
  /// </summary>
  private void SetInstrument(core.data.Instrument instrument) {
    this.instrument = instrument;
    if (instrument != null) this.OnTimerTick(this, System.EventArgs.Empty);
  }

  /// <summary>
  /// Shows an order; null lets it go
  /// </summary>
  private void SetOrder(core.data.Order order) {
    this.order = order;
    if (order == null) return;
    bool position = order is core.data.Position;
    this.label18.Text = order.OrderNumber;
    this.label2.Text = order.Account != null ? order.Account.ToString() : "";
    this.label19.Text = order.Instrument != null ? order.Instrument.ToString() : "";
    this.label4.Text = core.Const.BuySellString(order.BuySell);
    string type = core.Const.OrderTypeName(order.OrderType);
    if (type != null && !this.comboBox1.Items.Contains(type)) this.comboBox1.Items.Add(type);
    this.comboBox1.SelectedItem = type;
    string tif = core.Const.TIFName(order.TimeInForce);
    if (tif != null && !this.comboBox2.Items.Contains(tif)) this.comboBox2.Items.Add(tif);
    this.comboBox2.SelectedItem = tif;
    if (order.Instrument != null) {
      this.numeric1.DecimalPlaces = 2;
      this.numeric1.Maximum = 1000000m;
      utils.Utils.SetNumericValue(this.numeric1, order.Amount);
      this.numeric2.DecimalPlaces = order.Instrument.Precision;
      this.numeric2.Increment = (decimal)order.Instrument.PointSize;
      utils.Utils.SetNumericValue(this.numeric2, order.Price);
    }
    this.dateTimePicker1.Value = core.utils.Helper.GetLocalTime(order.UTCDateTime, core.utils.Helper.GetTimeZone(order.DataCache));
    this.label12.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText167(), new object[0]) + StringTable.GetText339();
    this.label13.Text = order.SLOrder != null ? core.data.Instrument.FormatValue(order.SLOrder.Price, order.Instrument) : "";
    this.label14.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText168(), new object[0]) + StringTable.GetText339();
    this.label16.Text = order.TPOrder != null ? core.data.Instrument.FormatValue(order.TPOrder.Price, order.Instrument) : "";
    this.stateText = core.Const.OrderTypeName(order.OrderType);
    this.label10.Text = this.stateText;
    this.button2.Text = utils.resources.ResourceConverter.GetString(position ? StringTable.GetText017() : StringTable.GetText056(), new object[0]);
    // a position is closed, not modified
    this.comboBox1.Enabled = !position;
    this.comboBox2.Enabled = !position;
    this.numeric1.Enabled = !position;
    this.numeric2.Enabled = !position;
    this.dateTimePicker1.Enabled = !position;
    this.button1.Enabled = !position;
  }

  /// <summary>
  /// The order left the cache (filled or cancelled): nothing more can be done with it
  /// </summary>
  private void OnRemoveOrder(core.data.BaseDataCache sender, core.data.Order removed) {
    if (removed != null && removed == this.order) {
      this.invoker.Invoke(new EnabledChangedHandler(this.SetCommandsEnabled), new object[] { false });
    }
  }

  private void SetCommandsEnabled(bool enabled) {
    this.button1.Enabled = enabled;
    this.button2.Enabled = enabled;
    this.label10.Text = enabled ? this.stateText : "";
  }

  /// <summary>
  /// Timer of the form: the current market price
  /// </summary>
  private void OnTimerTick(object sender, System.EventArgs e) {
    core.data.Instrument current = this.instrument;
    core.data.Order shown = this.order;
    if (current == null || shown == null) return;
    double price = shown.BuySell == core.Const.VALUE_BUY ? current.Ask : current.Bid;
    this.label6.Text = core.data.Instrument.FormatValue(price, current);
  }

  private void OnModifyClick(object sender, System.EventArgs e) {
    if (this.order == null) return;
    int orderType = core.Const.OrderTypeName((string)this.comboBox1.SelectedItem);
    int tif = core.Const.TIFName((string)this.comboBox2.SelectedItem);
    double price = (double)this.numeric2.Value;
    core.interfaces.ModifyOrderArgs args = new core.interfaces.ModifyOrderArgs(this.order, this.order.Instrument, this.order.BuySell, (double)this.numeric1.Value, orderType, tif,
      price, price, this.order.BindTo, core.utils.Helper.GetUTCTime(this.dateTimePicker1.Value, core.utils.Helper.GetTimeZone(this.order.DataCache)), null);
    guicore.GuiCore.DoAction(this, StringTable.GetText337(), args);
  }

  private void OnCancelOrderClick(object sender, System.EventArgs e) {
    if (this.order == null) return;
    core.data.Position position = this.order as core.data.Position;
    if (position != null) guicore.GuiCore.DoAction(this, StringTable.GetText017(), new core.interfaces.ClosePositionArgs(position, null));
    else guicore.GuiCore.DoAction(this, StringTable.GetText056(), new core.interfaces.CancelOrderArgs(this.order, null));
  }

  private void OnCloseClick(object sender, System.EventArgs e) {
    this.Close();
  }
}
}
