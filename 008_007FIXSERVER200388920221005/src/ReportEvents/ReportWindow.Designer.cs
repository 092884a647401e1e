using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using controls.element;
using core.data;
using core.interfaces;
using interfaces;
using utils.resources;

namespace ReportEvents
{
	internal partial class ReportWindow
	{
		private void InitializeComponent()
		{
			waitIconPictureBox = new PictureBox();
			waitLabel = new Label();
			waitProgressBar = new ProgressBar();
			okButton = new MyButton();
			SuspendLayout();
			//
			// waitIconPictureBox
			//
			waitIconPictureBox.Anchor = AnchorStyles.None;
			waitIconPictureBox.Location = new Point(150, 60);
			waitIconPictureBox.Name = "waitIconPictureBox";
			waitIconPictureBox.Size = new Size(32, 32);
			waitIconPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
			//
			// waitLabel
			//
			waitLabel.Anchor = AnchorStyles.None;
			waitLabel.Location = new Point(190, 60);
			waitLabel.Name = "waitLabel";
			waitLabel.Size = new Size(260, 32);
			waitLabel.TextAlign = ContentAlignment.MiddleLeft;
			//
			// waitProgressBar
			//
			waitProgressBar.Anchor = AnchorStyles.None;
			waitProgressBar.Location = new Point(150, 100);
			waitProgressBar.Name = "waitProgressBar";
			waitProgressBar.Size = new Size(300, 16);
			waitProgressBar.Style = ProgressBarStyle.Marquee;
			//
			// okButton
			//
			okButton.Anchor = AnchorStyles.None;
			okButton.Location = new Point(320, 126);
			okButton.Name = "okButton";
			okButton.Size = new Size(130, 25);
			okButton.Click += new EventHandler(OkButton_Click);
			//
			// ReportWindow
			//
			ClientSize = new Size(600, 180);
			Controls.Add(waitIconPictureBox);
			Controls.Add(waitLabel);
			Controls.Add(waitProgressBar);
			Controls.Add(okButton);
			Name = "ReportWindow";
			ResumeLayout(false);
		}

		private ILoadProgressInfo LoadProgress
		{
			get { return loadProgress; }
			set { loadProgress = value; }
		}

		/// <summary>
		/// Opens a window for the report request and sends the request.
		/// </summary>
		internal static void ShowReport(IDataCacheAccessControl controlPoint, GetReportArgs args, IWorkSpace space)
		{
			ReportWindow window = new ReportWindow(controlPoint, args, null, space);
			window.Show();
			window.RequestReport();
		}

		/// <summary>
		/// Sends the request on a thread of its own (a cancel aborts it); the answer comes back through OnResponse.
		/// </summary>
		private void RequestReport()
		{
			GetReportArgs args = reportArgs;
			string[] vendors = ControlPoint.ActiveVendors;
			string vendor = args.VendorName ?? ((vendors != null && vendors.Length > 0) ? vendors[0] : "");
			args.AsyncCall = false;
			args.CallBack = new EventHandler(Report_CallBack);
			Thread thread = new Thread(delegate()
			{
				ResponseEventArgs response;
				try
				{
					response = ControlPoint.GetReport(vendor, this, args);
				}
				catch (ThreadAbortException)
				{
					return;
				}
				catch (Exception ex)
				{
					response = new ResponseEventArgs(-1, ex.Message);
				}

				if (response is ReportResponceArgs || response.Code != 0)
				{
					Report_CallBack(this, response);
				}
			});
			thread.IsBackground = true;
			LoadProgress = new LoadProgressInfo(args.ReportKey, 0, thread);
			args.LoadProgressInfo = LoadProgress;
			waitIconPictureBox.Image = (Image) ResourceConverter.GetResource("60316.png");
			waitLabel.Text = ResourceConverter.GetString("Загрузка отчета...");
			waitProgressBar.Visible = true;
			okButton.Enabled = false;
			thread.Start();
		}

		private void Report_CallBack(object sender, EventArgs e)
		{
			try
			{
				BeginInvoke(new ResponseHandler(OnResponse), new object[] { e as ResponseEventArgs });
			}
			catch (InvalidOperationException)
			{
				// the window is closed
			}
		}

		/// <summary>
		/// Shows the answer: each report as an info panel and a table, or the error the answer carries.
		/// </summary>
		private void OnResponse(ResponseEventArgs response)
		{
			if (LoadProgress == null || IsDisposed)
			{
				return;
			}

			LoadProgress = null;
			ReportResponceArgs answer = response as ReportResponceArgs;
			if (answer == null || answer.Code != 0 || answer.Reports == null)
			{
				waitIconPictureBox.Image = (Image) ResourceConverter.GetResource("clock_stop.png");
				waitLabel.Text = response != null ? response.Response : "";
				waitProgressBar.Visible = false;
				okButton.Enabled = true;
				return;
			}

			panel.SuspendLayout();
			panel.Controls.Clear();
			foreach (Report report in answer.Reports)
			{
				ReportInfoPanel infoPanel = new ReportInfoPanel(answer, ControlPoint.Settings);
				infoPanel.Text = report.Name;
				panel.Controls.Add(infoPanel);
				infoPanel.BringToFront();
				ReportDataPanel dataPanel = new ReportDataPanel(report, ControlPoint);
				dataPanel.Text = report.Name;
				dataPanel.Height = Math.Min(500, 80 + report.Data.Count * 20);
				dataPanel.RowClick += new RowClickHandler(DataPanel_RowClick);
				panel.Controls.Add(dataPanel);
				dataPanel.BringToFront();
				dataPanel.Style = Style;
				infoPanel.Style = Style;
			}

			if (answer.Reports.Length > 0)
			{
				reportData = answer.Reports[0];
			}

			waitIconPictureBox.Visible = false;
			waitLabel.Visible = false;
			waitProgressBar.Visible = false;
			okButton.Visible = false;
			foreach (ToolStripItem item in toolStrip.Items)
			{
				// the toolbar's pictures are lost: a button without one shows its text
				if (item.Image == null)
				{
					item.DisplayStyle = ToolStripItemDisplayStyle.Text;
				}
			}

			toolStrip.Visible = true;
			panel.Visible = true;
			panel.ResumeLayout(true);
			Localize(ControlPoint.Settings.Locale);
			SetAutoPanelSize();
		}

		/// <summary>
		/// A link cell requests the report it links to, for the same period and traders.
		/// </summary>
		private void DataPanel_RowClick(object sender, ReportTableItem row, int clickedCol)
		{
			ReportLink link = row.GetLink(clickedCol);
			if (link == null)
			{
				return;
			}

			GetReportArgs args = (GetReportArgs) reportArgs.Clone();
			args.Users = reportArgs.Users;
			args.VendorName = reportArgs.VendorName;
			foreach (KeyValuePair<string, string> pair in link.AdditionalParameters)
			{
				if (pair.Key == "ReportKey")
				{
					args.ReportKey = pair.Value;
				}
				else
				{
					args.AdditionalParameters[pair.Key] = pair.Value;
				}
			}

			ShowReport(ControlPoint, args, workSpace);
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			ILoadProgressInfo progress = LoadProgress;
			if (progress != null && progress.PercentLoaded > 0)
			{
				waitProgressBar.Style = ProgressBarStyle.Continuous;
				waitProgressBar.Value = (int) Math.Min(100, progress.PercentLoaded);
			}
		}

		/// <summary>
		/// Sends the request again (after an error); after a cancel the button closes the window.
		/// </summary>
		private void OkButton_Click(object sender, EventArgs e)
		{
			if (okButton.Text == ResourceConverter.GetString("Закрыть"))
			{
				Close();
			}
			else
			{
				RequestReport();
			}
		}

		private void CloseToolStripButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void PrintToolStripButton_Click(object sender, EventArgs e)
		{
			foreach (Control c in panel.Controls)
			{
				ReportDataPanel dataPanel = c as ReportDataPanel;
				if (dataPanel != null)
				{
					dataPanel.Print(VisName, ControlPoint.Settings.PrintPreviewBefore);
				}
			}
		}

		/// <summary>
		/// Saves the reports as shown to a file the user picks.
		/// </summary>
		private void SaveToolStripButton_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "CSV (*.csv)|*.csv|All files (*.*)|*.*";
				dialog.FileName = (reportData != null ? reportData.Name : ToString()) + ".csv";
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					SaveReport(dialog.FileName);
				}
			}
		}

		private void SaveReport(string fileName)
		{
			using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
			{
				// the panels stand in the collection in reverse order of their places
				for (int i = panel.Controls.Count - 1; i >= 0; i--)
				{
					ReportDataPanel dataPanel = panel.Controls[i] as ReportDataPanel;
					if (dataPanel != null)
					{
						dataPanel.Save(writer);
						writer.WriteLine();
					}
				}
			}
		}
	}
}
