using System;
using System.Windows.Forms;
using utils.resources;
namespace App
{
	partial class DownloadProgressForm
	{
		private void InitializeComponent()
		{
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.statusLabel = new System.Windows.Forms.Label();
			this.cancelButton = new controls.element.MyButton();
			this.SuspendLayout();
			//
			// statusLabel
			//
			this.statusLabel.Location = new System.Drawing.Point(12, 9);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(276, 18);
			this.statusLabel.TabIndex = 0;
			this.statusLabel.Text = StringTable.ReadText630();
			//
			// progressBar
			//
			this.progressBar.Location = new System.Drawing.Point(12, 30);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(276, 18);
			this.progressBar.TabIndex = 1;
			//
			// cancelButton
			//
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(168, 56);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(120, 25);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			//
			// DownloadProgressForm
			//
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(300, 91);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.statusLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DownloadProgressForm";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Raised when the form closes: the user stopped the download.
		/// </summary>
		internal event EventHandler ProgressClosed
		{
			add
			{
				closedHandler += value;
			}
			remove
			{
				closedHandler -= value;
			}
		}
		/// <summary>
		/// Shows the bytes loaded so far; called from the download thread.
		/// </summary>
		internal void SetProgress(int bytesLoaded, int bytesToLoad)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ProgressChangedHandler(SetProgress), new object[] { bytesLoaded, bytesToLoad });
				return;
			}
			if (IsDisposed)
			{
				return;
			}
			if (bytesToLoad <= 0)
			{
				bytesToLoad = Math.Max(updateInfo.getFileSize(), bytesLoaded);
			}
			progressBar.Maximum = Math.Max(bytesToLoad, 1);
			progressBar.Value = Math.Min(bytesLoaded, progressBar.Maximum);
			statusLabel.Text = String.Format(ResourceConverter.GetString(StringTable.ReadText256()), bytesLoaded, bytesToLoad);
		}
		private void cancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
