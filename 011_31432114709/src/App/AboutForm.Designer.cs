using System;
using System.Windows.Forms;
using utils.resources;
namespace App
{
	partial class AboutForm
	{
		private void InitializeComponent()
		{
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.infoLabel = new System.Windows.Forms.Label();
			this.closeButton = new controls.element.MyButton();
			this.actionButton = new controls.element.MyButton();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
			this.SuspendLayout();
			//
			// logoPictureBox
			//
			this.logoPictureBox.Location = new System.Drawing.Point(12, 12);
			this.logoPictureBox.Name = "logoPictureBox";
			this.logoPictureBox.Size = new System.Drawing.Size(40, 40);
			this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.logoPictureBox.TabIndex = 0;
			this.logoPictureBox.TabStop = false;
			//
			// infoLabel
			//
			this.infoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.infoLabel.Location = new System.Drawing.Point(62, 12);
			this.infoLabel.Name = "infoLabel";
			this.infoLabel.Size = new System.Drawing.Size(270, 70);
			this.infoLabel.TabIndex = 1;
			//
			// actionButton
			//
			this.actionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.actionButton.Location = new System.Drawing.Point(126, 92);
			this.actionButton.Name = "actionButton";
			this.actionButton.Size = new System.Drawing.Size(110, 25);
			this.actionButton.TabIndex = 2;
			this.actionButton.Click += new System.EventHandler(this.actionButton_Click);
			//
			// closeButton
			//
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(242, 92);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(90, 25);
			this.closeButton.TabIndex = 3;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			//
			// AboutForm
			//
			this.AcceptButton = this.actionButton;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(344, 129);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.actionButton);
			this.Controls.Add(this.infoLabel);
			this.Controls.Add(this.logoPictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Shows the release notes of the offered version (the updater's notes action).
		/// </summary>
		private void actionButton_Click(object sender, EventArgs e)
		{
			ResourceConverter.DoAction(this, StringTable.ReadText1120(), EventArgs.Empty);
			Close();
		}
		private void closeButton_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
