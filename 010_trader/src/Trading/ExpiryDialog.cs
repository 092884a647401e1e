using System;
using System.Drawing;
using System.Windows.Forms;

namespace Trading
{
    #region Validity manager
    /// <summary>
    /// Validity of an order: the day it is valid till and the time it expires on that day
    /// </summary>
    internal partial class ExpiryDialog
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelValidTill = new System.Windows.Forms.Label();
            this.labelExpirationDate = new System.Windows.Forms.Label();
            this.dateTimePickerValidTill = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerExpirationDate = new System.Windows.Forms.DateTimePicker();
            this.btnOk = new controls.element.MyButton();
            this.btnCancel = new controls.element.MyButton();
            this.SuspendLayout();
            this.labelValidTill.SetBounds(8, 14, 110, 20);
            this.dateTimePickerValidTill.SetBounds(122, 11, 150, 21);
            this.dateTimePickerValidTill.Format = DateTimePickerFormat.Short;
            this.labelExpirationDate.SetBounds(8, 42, 110, 20);
            this.dateTimePickerExpirationDate.SetBounds(122, 39, 150, 21);
            this.dateTimePickerExpirationDate.Format = DateTimePickerFormat.Time;
            this.dateTimePickerExpirationDate.ShowUpDown = true;
            this.btnOk.SetBounds(72, 72, 96, 25);
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnCancel.SetBounds(176, 72, 96, 25);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { this.labelValidTill, this.dateTimePickerValidTill, this.labelExpirationDate, this.dateTimePickerExpirationDate, this.btnOk, this.btnCancel });
            this.ClientSize = new Size(280, 106);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Local time the order expires at
        /// </summary>
        internal DateTime ExpirationTime
        {
            get { return dateTimePickerValidTill.Value.Date + dateTimePickerExpirationDate.Value.TimeOfDay; }
        }

        /// <summary>
        /// Validity: for the day, or till the expiration time
        /// </summary>
        internal int TimeInForce
        {
            get { return ExpirationTime.Date == DateTime.Now.Date ? core.Const.VALUE_DAY : core.Const.VALUE_GTX; }
        }
    }
    #endregion
}
