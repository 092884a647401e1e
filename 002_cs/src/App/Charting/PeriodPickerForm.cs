using System;
using System.Windows.Forms;

using controls.element;

using interfaces;

using utils.resources;

using Panels;

namespace App.Charting
{
  /// <summary>
  /// Form to choose the amount of bars or the start date of a chart.
  /// </summary>
  internal partial class PeriodPickerForm : StyledForm, ILocalizable
  {
    #region Data members.
    private int period;
    private int currentAmount;
    private DateTime startDateTime;
    private System.ComponentModel.IContainer components;
    // Buttons.
    private MyButton buttonOK;
    private MyButton buttonCancel;
    private RadioButton radioAmount;
    private RadioButton radioStartDate;
    private NumericUpDown numericAmount;
    private DateTimePicker dateTimePicker;
    #endregion

    #region Constructor.
    public PeriodPickerForm(ChartApplicationPanel chartPanel, int period, int currentAmount, DateTime startDateTime, string locale)
    {
      this.period = period;
      this.currentAmount = currentAmount;
      this.startDateTime = startDateTime;
      // Controls exist only after InitializeComponent, so the assignments below must follow it.
      InitializeComponent();
      // chartPanel must not be null; only its Style is used.
      this.Style = chartPanel.Style;
      // DateTimePicker.Value throws when the date lies outside MinDate..MaxDate, as
      // DateTime.MinValue does, so today is used instead.
      try
      {
        this.dateTimePicker.Value = this.startDateTime;
      }
      catch
      {
        this.dateTimePicker.Value = DateTime.Today;
      }
      this.numericAmount.Minimum = ChartPanel.MinBarCount;
      // The control allows up to 256001, while the initial value is clamped to 3..256000.
      this.numericAmount.Maximum = ChartPanel.MaxBarCount + 1;
      // Clamping first is needed because NumericUpDown.Value throws when set outside
      // Minimum..Maximum.
      if (this.currentAmount < ChartPanel.MinBarCount)
        this.currentAmount = ChartPanel.MinBarCount;
      else if (this.currentAmount > ChartPanel.MaxBarCount)
        this.currentAmount = ChartPanel.MaxBarCount;
      this.numericAmount.Value = this.currentAmount;
      // The start-date choice is offered only for a nonzero period.
      this.radioStartDate.Enabled = period != 0;
      Localize(locale);
    }
    #endregion

    #region Methods.
    public void Localize(string locale)
    {
      this.Text = ResourceConverter.GetString(StringDecryptor.DecryptString344(), new object[0]);
      this.radioAmount.Text = ResourceConverter.GetString(StringDecryptor.DecryptString345(), new object[0]);
      this.radioStartDate.Text = ResourceConverter.GetString(StringDecryptor.DecryptString346(), new object[0]);
      this.buttonOK.Text = ResourceConverter.GetString(StringDecryptor.DecryptString347(), new object[0]);
      this.buttonCancel.Text = ResourceConverter.GetString(StringDecryptor.DecryptString348(), new object[0]);
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }
    #endregion
  }
}
