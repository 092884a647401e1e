using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using controls.element;
using core.data;
using core.interfaces;
using utils.resources;

namespace ReportEvents
{
	internal partial class ReportRequestForm
	{
		private void InitializeComponent()
		{
			groupingLabel = new Label();
			comboBoxReport = new ComboBox();
			traderLabel = new Label();
			traderComboBox = new ComboBox();
			periodGroupBox = new GroupBox();
			recentRadioButton = new RadioButton();
			intervalRadioButton = new RadioButton();
			timeZoneRadioButton = new RadioButton();
			sessionRadioButton = new RadioButton();
			exchangeMetaSessionRadioButton = new RadioButton();
			fromLabel = new Label();
			untilLabel = new Label();
			fromDateTimePicker = new DateTimePicker();
			untilDateTimePicker = new DateTimePicker();
			bottomPanel = new Panel();
			okButton = new MyButton();
			cancelButton = new MyButton();
			periodGroupBox.SuspendLayout();
			bottomPanel.SuspendLayout();
			SuspendLayout();
			//
			// groupingLabel
			//
			groupingLabel.Location = new Point(12, 15);
			groupingLabel.Name = "groupingLabel";
			groupingLabel.Size = new Size(80, 18);
			//
			// comboBoxReport
			//
			comboBoxReport.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxReport.Location = new Point(96, 12);
			comboBoxReport.Name = "comboBoxReport";
			comboBoxReport.Size = new Size(236, 21);
			comboBoxReport.TabIndex = 0;
			//
			// periodGroupBox
			//
			periodGroupBox.Controls.Add(recentRadioButton);
			periodGroupBox.Controls.Add(intervalRadioButton);
			periodGroupBox.Controls.Add(timeZoneRadioButton);
			periodGroupBox.Controls.Add(sessionRadioButton);
			periodGroupBox.Controls.Add(exchangeMetaSessionRadioButton);
			periodGroupBox.Controls.Add(fromLabel);
			periodGroupBox.Controls.Add(fromDateTimePicker);
			periodGroupBox.Controls.Add(untilLabel);
			periodGroupBox.Controls.Add(untilDateTimePicker);
			periodGroupBox.Location = new Point(12, 42);
			periodGroupBox.Name = "periodGroupBox";
			periodGroupBox.Size = new Size(320, 116);
			periodGroupBox.TabIndex = 1;
			periodGroupBox.TabStop = false;
			//
			// the period choices
			//
			recentRadioButton.Checked = true;
			recentRadioButton.Location = new Point(10, 18);
			recentRadioButton.Name = "recentRadioButton";
			recentRadioButton.Size = new Size(145, 20);
			recentRadioButton.CheckedChanged += new EventHandler(timeZoneRadioButton_CheckedChanged);
			timeZoneRadioButton.Location = new Point(10, 40);
			timeZoneRadioButton.Name = "timeZoneRadioButton";
			timeZoneRadioButton.Size = new Size(145, 20);
			timeZoneRadioButton.CheckedChanged += new EventHandler(timeZoneRadioButton_CheckedChanged);
			sessionRadioButton.Location = new Point(160, 18);
			sessionRadioButton.Name = "sessionRadioButton";
			sessionRadioButton.Size = new Size(150, 20);
			sessionRadioButton.CheckedChanged += new EventHandler(timeZoneRadioButton_CheckedChanged);
			exchangeMetaSessionRadioButton.Location = new Point(160, 40);
			exchangeMetaSessionRadioButton.Name = "exchangeMetaSessionRadioButton";
			exchangeMetaSessionRadioButton.Size = new Size(150, 20);
			exchangeMetaSessionRadioButton.CheckedChanged += new EventHandler(timeZoneRadioButton_CheckedChanged);
			intervalRadioButton.Location = new Point(10, 62);
			intervalRadioButton.Name = "intervalRadioButton";
			intervalRadioButton.Size = new Size(145, 20);
			intervalRadioButton.CheckedChanged += new EventHandler(timeZoneRadioButton_CheckedChanged);
			//
			// the interval
			//
			fromLabel.Location = new Point(10, 90);
			fromLabel.Name = "fromLabel";
			fromLabel.Size = new Size(40, 18);
			fromDateTimePicker.CustomFormat = "dd.MM.yyyy HH:mm";
			fromDateTimePicker.Format = DateTimePickerFormat.Custom;
			fromDateTimePicker.Location = new Point(50, 88);
			fromDateTimePicker.Name = "fromDateTimePicker";
			fromDateTimePicker.Size = new Size(115, 20);
			fromDateTimePicker.Value = DateTime.Today;
			untilLabel.Location = new Point(172, 90);
			untilLabel.Name = "untilLabel";
			untilLabel.Size = new Size(25, 18);
			untilDateTimePicker.CustomFormat = "dd.MM.yyyy HH:mm";
			untilDateTimePicker.Format = DateTimePickerFormat.Custom;
			untilDateTimePicker.Location = new Point(197, 88);
			untilDateTimePicker.Name = "untilDateTimePicker";
			untilDateTimePicker.Size = new Size(115, 20);
			untilDateTimePicker.Value = DateTime.Today.AddDays(1);
			//
			// traderLabel, traderComboBox (shown when the login sees traders)
			//
			traderLabel.Location = new Point(12, 165);
			traderLabel.Name = "traderLabel";
			traderLabel.Size = new Size(80, 18);
			traderLabel.Text = ResourceConverter.GetString("Трейдер");
			traderLabel.Visible = false;
			traderComboBox.Location = new Point(96, 162);
			traderComboBox.Name = "traderComboBox";
			traderComboBox.Size = new Size(236, 21);
			traderComboBox.TabIndex = 2;
			traderComboBox.Visible = false;
			//
			// bottomPanel
			//
			bottomPanel.Controls.Add(okButton);
			bottomPanel.Controls.Add(cancelButton);
			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Name = "bottomPanel";
			bottomPanel.Size = new Size(344, 40);
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.Location = new Point(146, 8);
			okButton.Name = "okButton";
			okButton.Size = new Size(90, 25);
			okButton.TabIndex = 3;
			okButton.Click += new EventHandler(okButton_Click);
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(242, 8);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new Size(90, 25);
			cancelButton.TabIndex = 4;
			cancelButton.Click += new EventHandler(cancelButton_Click);
			//
			// ReportRequestForm
			//
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(344, 200);
			Controls.Add(groupingLabel);
			Controls.Add(comboBoxReport);
			Controls.Add(periodGroupBox);
			Controls.Add(traderLabel);
			Controls.Add(traderComboBox);
			Controls.Add(bottomPanel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ReportRequestForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			periodGroupBox.ResumeLayout(false);
			bottomPanel.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Only a set interval ("From - to") takes its dates from the pickers.
		/// </summary>
		private void timeZoneRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			fromDateTimePicker.Enabled = intervalRadioButton.Checked;
			untilDateTimePicker.Enabled = intervalRadioButton.Checked;
		}

		/// <summary>
		/// Builds the request of the chosen report for the chosen period and trader, and opens its window.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			GetReportArgs args = (GetReportArgs) ((GetReportArgs) comboBoxReport.SelectedItem).Clone();
			DateTime now = DateTime.Now;
			if (intervalRadioButton.Checked)
			{
				args.From = fromDateTimePicker.Value;
				args.To = untilDateTimePicker.Value;
			}
			else if (recentRadioButton.Checked)
			{
				args.From = now.AddDays(-1);
				args.To = now;
			}
			else if (timeZoneRadioButton.Checked)
			{
				args.From = now.Date;
				args.To = now;
			}
			else
			{
				// the trading session: the server's day; the exchange metasession starts with the evening session (19:00) of the day before
				string[] vendors = controlPoint.ActiveVendors;
				DateTime serverNow = (vendors != null && vendors.Length > 0) ? controlPoint.GetServerTime(vendors[0]) : now;
				args.From = sessionRadioButton.Checked ? serverNow.Date : serverNow.Date.AddHours(-5);
				args.To = serverNow;
			}

			User trader = traderComboBox.SelectedItem as User;
			if (trader != null)
			{
				args.Users = new List<User>(new User[] { trader });
			}

			ReportWindow.ShowReport(controlPoint, args, workSpace);
			Close();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
