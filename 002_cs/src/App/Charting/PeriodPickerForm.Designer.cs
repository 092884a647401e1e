using System;
using System.Drawing;
using System.Windows.Forms;

using controls.element;

namespace App.Charting
{
  /// <summary>
  /// The controls of the period picker: the number of bars, or the date the chart starts from.
  /// </summary>
  internal partial class PeriodPickerForm
  {
    #region Initialisation.
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.radioAmount = new RadioButton();
      this.radioStartDate = new RadioButton();
      this.numericAmount = new NumericUpDown();
      this.dateTimePicker = new DateTimePicker();
      this.buttonOK = new MyButton();
      this.buttonCancel = new MyButton();
      ((System.ComponentModel.ISupportInitialize)this.numericAmount).BeginInit();
      this.SuspendLayout();
      // Number of bars.
      this.radioAmount.Location = new Point(12, 14);
      this.radioAmount.Size = new Size(130, 20);
      this.radioAmount.Checked = true;
      this.radioAmount.CheckedChanged += new EventHandler(OnModeChanged);
      this.numericAmount.Location = new Point(150, 13);
      this.numericAmount.Size = new Size(100, 20);
      this.numericAmount.ThousandsSeparator = true;
      // Start date.
      this.radioStartDate.Location = new Point(12, 44);
      this.radioStartDate.Size = new Size(130, 20);
      this.radioStartDate.CheckedChanged += new EventHandler(OnModeChanged);
      this.dateTimePicker.Location = new Point(150, 43);
      this.dateTimePicker.Size = new Size(100, 20);
      this.dateTimePicker.Format = DateTimePickerFormat.Short;
      this.dateTimePicker.MaxDate = DateTime.Today.AddDays(1);
      // Buttons.
      this.buttonOK.Location = new Point(94, 80);
      this.buttonOK.Size = new Size(75, 23);
      this.buttonOK.DialogResult = DialogResult.OK;
      this.buttonOK.Click += new EventHandler(OnOkClick);
      this.buttonCancel.Location = new Point(175, 80);
      this.buttonCancel.Size = new Size(75, 23);
      this.buttonCancel.DialogResult = DialogResult.Cancel;
      // Form.
      this.AcceptButton = this.buttonOK;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new Size(264, 114);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Controls.AddRange(new Control[] { this.radioAmount, this.numericAmount, this.radioStartDate, this.dateTimePicker, this.buttonOK, this.buttonCancel });
      ((System.ComponentModel.ISupportInitialize)this.numericAmount).EndInit();
      this.ResumeLayout(false);
      OnModeChanged(this, EventArgs.Empty);
    }
    #endregion

    #region Properties.
    /// <summary>Bars chosen.</summary>
    internal int Amount
    {
      get { return this.currentAmount; }
    }

    /// <summary>The chart starts from a date (not from a number of bars).</summary>
    internal bool UseStartDate
    {
      get { return this.radioStartDate.Checked; }
    }

    internal DateTime StartDate
    {
      get { return this.startDateTime; }
    }

    /// <summary>The chart shows bars from a date now: the date option is chosen.</summary>
    internal bool StartDateChosen
    {
      set
      {
        if (value && this.radioStartDate.Enabled)
          this.radioStartDate.Checked = true;
      }
    }
    #endregion

    #region Handlers.
    private void OnModeChanged(object sender, EventArgs e)
    {
      this.numericAmount.Enabled = this.radioAmount.Checked;
      this.dateTimePicker.Enabled = this.radioStartDate.Checked;
    }

    private void OnOkClick(object sender, EventArgs e)
    {
      this.currentAmount = (int)this.numericAmount.Value;
      if (this.currentAmount > ChartPanel.MaxBarCount)
        this.currentAmount = ChartPanel.MaxBarCount;
      this.startDateTime = this.dateTimePicker.Value.Date;
    }
    #endregion
  }
}
