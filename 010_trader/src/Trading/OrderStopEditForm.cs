using System;
using System.Drawing;
using System.Windows.Forms;

namespace Trading {

  /// <summary>
  /// Setting the stop loss (10072) or the take profit (10071) of an order or a position, as a rate or in pips
  /// </summary>
  internal partial class OrderStopEditForm {
    private delegate void QuoteHandler(object sender, EventArgs e);

    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
      orderGroupBox = new GroupBox();
      stopGroupBox = new GroupBox();
      orderNumberCaptionLabel = new Label();
      orderNumberValueLabel = new Label();
      instrumentCaptionLabel = new Label();
      instrumentValueLabel = new Label();
      amountCaptionLabel = new Label();
      amountValueLabel = new Label();
      buySellCaptionLabel = new Label();
      buySellValueLabel = new Label();
      priceCaptionLabel = new Label();
      priceValueLabel = new Label();
      marketCaptionLabel = new Label();
      marketValueLabel = new Label();
      rateCaptionLabel = new Label();
      rateNumeric = new controls.element.PFNumeric();
      rateHintLabel = new Label();
      pipsCaptionLabel = new Label();
      pipsNumeric = new controls.element.PFNumeric();
      pipsUnitLabel = new Label();
      noteLabel = new Label();
      applyButton = new controls.element.MyButton();
      resetButton = new controls.element.MyButton();
      cancelButton = new controls.element.MyButton();
      SuspendLayout();

      Label[] captions = { orderNumberCaptionLabel, instrumentCaptionLabel, amountCaptionLabel, buySellCaptionLabel, priceCaptionLabel, marketCaptionLabel };
      Label[] values = { orderNumberValueLabel, instrumentValueLabel, amountValueLabel, buySellValueLabel, priceValueLabel, marketValueLabel };
      for (int i = 0; i < captions.Length; i++) {
        captions[i].SetBounds(8, 20 + i * 22, 110, 20);
        values[i].SetBounds(120, 20 + i * 22, 180, 20);
        orderGroupBox.Controls.Add(captions[i]);
        orderGroupBox.Controls.Add(values[i]);
      }
      orderGroupBox.SetBounds(8, 8, 312, 24 + captions.Length * 22);

      rateCaptionLabel.SetBounds(8, 22, 110, 20);
      rateNumeric.SetBounds(120, 20, 100, 21);
      rateNumeric.Maximum = 100000000m;
      rateNumeric.ValueChanged += new EventHandler(OnRateChanged);
      rateHintLabel.SetBounds(226, 22, 80, 20);
      pipsCaptionLabel.SetBounds(8, 48, 110, 20);
      pipsNumeric.SetBounds(120, 46, 100, 21);
      pipsNumeric.ValueChanged += new EventHandler(OnPipsChanged);
      pipsUnitLabel.SetBounds(226, 48, 80, 20);
      pipsUnitLabel.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText411(), new object[0]);
      noteLabel.SetBounds(8, 74, 296, 34);
      stopGroupBox.Controls.AddRange(new Control[] { rateCaptionLabel, rateNumeric, rateHintLabel, pipsCaptionLabel, pipsNumeric, pipsUnitLabel, noteLabel });
      stopGroupBox.SetBounds(8, orderGroupBox.Bottom + 6, 312, 114);

      int top = stopGroupBox.Bottom + 8;
      applyButton.SetBounds(8, top, 96, 25);
      applyButton.Click += new EventHandler(OnApplyClick);
      resetButton.SetBounds(116, top, 96, 25);
      resetButton.Click += new EventHandler(OnResetClick);
      cancelButton.SetBounds(224, top, 96, 25);
      cancelButton.DialogResult = DialogResult.Cancel;
      cancelButton.Click += new EventHandler(OnCancelClick);

      Controls.AddRange(new Control[] { orderGroupBox, stopGroupBox, applyButton, resetButton, cancelButton });
      AcceptButton = applyButton;
      CancelButton = cancelButton;
      ClientSize = new Size(328, top + 33);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      StartPosition = FormStartPosition.CenterScreen;
      ResumeLayout(false);
    }

    /// <summary>
    /// The pip: the point, or two points for an odd precision
    /// </summary>
    private double PipSize {
      get {
        double pipSize = order.Instrument.PointSize;
        if (order.Instrument.Precision % 2 != 0) {
          pipSize *= 2d;
        }
        return pipSize;
      }
    }

    private void LocalizeTitle(int type, string locale) {
      string id = type == core.Const.VALUE_SLTP_STOP ? StringTable.GetText014() : StringTable.GetText016();
      Text = utils.resources.ResourceConverter.GetString(id, new object[0]).TrimEnd('.');
      marketCaptionLabel.Text = utils.resources.ResourceConverter.GetString(StringTable.GetText400(), new object[0]) + StringTable.GetText339();
      // the reset button shows the rate it returns to
      resetButton.Text = core.data.Instrument.FormatValue(initialRate, order.Instrument);
    }

    /// <summary>
    /// Price at which the order would be closed now, and the side of it the stop must lie on
    /// </summary>
    private void UpdateMarketRate(object sender, EventArgs e) {
      core.data.Instrument instrument = order.Instrument;
      double market = order.BuySell == core.Const.VALUE_BUY ? instrument.Bid : instrument.Ask;
      marketValueLabel.Text = core.data.Instrument.FormatValue(market, instrument);
      bool below = (order.BuySell == core.Const.VALUE_BUY) == (stopType == core.Const.VALUE_SLTP_STOP);
      rateHintLabel.Text = (below ? "< " : "> ") + marketValueLabel.Text;
    }

    private void OnInstrumentNewQuote(object sender, EventArgs e) {
      invoker.Invoke(new QuoteHandler(UpdateMarketRate), new object[] { sender, e });
    }

    private void OnRateChanged(object sender, EventArgs e) {
      if (!handleRateChange || order == null) {
        return;
      }
      handlePipsChange = false;
      utils.Utils.SetNumericValue(pipsNumeric, Math.Round(((double)rateNumeric.Value - order.Price) / PipSize));
      handlePipsChange = true;
    }

    private void OnPipsChanged(object sender, EventArgs e) {
      if (!handlePipsChange || order == null) {
        return;
      }
      handleRateChange = false;
      utils.Utils.SetNumericValue(rateNumeric, core.data.Instrument.RoundValue(order.Price + (double)pipsNumeric.Value * PipSize, order.Instrument));
      handleRateChange = true;
    }

    /// <summary>
    /// A typed value counts when the field is left; the rate follows the pips only when the user changed them
    /// </summary>
    private void OnNumericLostFocus(object sender, EventArgs e) {
      if (sender == rateNumeric) {
        OnRateChanged(sender, e);
      } else if ((double)pipsNumeric.Value != Math.Round(((double)rateNumeric.Value - order.Price) / PipSize)) {
        OnPipsChanged(sender, e);
      }
    }

    private void OnResetClick(object sender, EventArgs e) {
      utils.Utils.SetNumericValue(rateNumeric, initialRate);
      OnRateChanged(sender, e);
    }

    /// <summary>
    /// Sends the new stop
    /// </summary>
    private void OnApplyClick(object sender, EventArgs e) {
      core.data.Order stopOrder = stopType == core.Const.VALUE_SLTP_STOP ? order.SLOrder : order.TPOrder;
      core.interfaces.SetSLTPOrderArgs args = new core.interfaces.SetSLTPOrderArgs(order, stopOrder, (double)rateNumeric.Value, stopType, false, null);
      guicore.GuiCore.DoAction(this, ObjectWrapper.SetSltpActionId, args);
      Close();
    }

    private void OnCancelClick(object sender, EventArgs e) {
      Close();
    }
  }
}
