using System;
using System.Drawing;
using System.Windows.Forms;

namespace Trading
{
    /// <summary>
    /// News search: a text (the recent ones are offered), the time to search from, and whether to search the text or the period
    /// </summary>
    internal partial class ItemDetailsForm
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            itemLabel = new Label();
            itemComboBox = new ComboBox();
            dateLabel = new Label();
            datePicker = new DateTimePicker();
            timeLabel = new Label();
            timePicker = new DateTimePicker();
            optionsGroupBox = new GroupBox();
            firstOptionRadioButton = new RadioButton();
            secondOptionRadioButton = new RadioButton();
            okButton = new controls.element.MyButton();
            cancelButton = new controls.element.MyButton();
            SuspendLayout();
            itemLabel.SetBounds(8, 14, 100, 20);
            itemComboBox.SetBounds(112, 11, 180, 21);
            dateLabel.SetBounds(8, 42, 100, 20);
            datePicker.SetBounds(112, 39, 180, 21);
            datePicker.Format = DateTimePickerFormat.Short;
            timeLabel.SetBounds(8, 70, 100, 20);
            timePicker.SetBounds(112, 67, 180, 21);
            timePicker.Format = DateTimePickerFormat.Time;
            timePicker.ShowUpDown = true;
            firstOptionRadioButton.SetBounds(8, 18, 130, 22);
            firstOptionRadioButton.Checked = true;
            secondOptionRadioButton.SetBounds(144, 18, 130, 22);
            optionsGroupBox.Controls.Add(firstOptionRadioButton);
            optionsGroupBox.Controls.Add(secondOptionRadioButton);
            optionsGroupBox.SetBounds(8, 96, 284, 48);
            okButton.SetBounds(92, 152, 96, 25);
            okButton.Click += new EventHandler(OnOkClick);
            cancelButton.SetBounds(196, 152, 96, 25);
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { itemLabel, itemComboBox, dateLabel, datePicker, timeLabel, timePicker, optionsGroupBox, okButton, cancelButton });
            ClientSize = new Size(300, 186);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ResumeLayout(false);
        }

        /// <summary>
        /// The text is kept among the recent ones
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            string text = SearchText;
            if (text.Length > 0 && !recentItems.Contains(text))
            {
                recentItems.Insert(0, text);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        internal string SearchText
        {
            get { return itemComboBox.Text.Trim(); }
        }

        internal bool SearchByText
        {
            get { return firstOptionRadioButton.Checked; }
        }

        /// <summary>
        /// Local time the search starts from
        /// </summary>
        internal DateTime FromTime
        {
            get { return datePicker.Value.Date + timePicker.Value.TimeOfDay; }
        }
    }
}
