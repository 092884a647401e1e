using System;
using System.Windows.Forms;
using utils.resources;
namespace App
{
	partial class NotesForm
	{
		private void InitializeComponent()
		{
			this.notesTextBox = new System.Windows.Forms.RichTextBox();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.acceptButton = new controls.element.MyButton();
			this.closeButton = new controls.element.MyButton();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// notesTextBox
			//
			this.notesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.notesTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.notesTextBox.Location = new System.Drawing.Point(0, 0);
			this.notesTextBox.Name = "notesTextBox";
			this.notesTextBox.ReadOnly = true;
			this.notesTextBox.Size = new System.Drawing.Size(484, 321);
			this.notesTextBox.TabIndex = 0;
			this.notesTextBox.Text = "";
			//
			// buttonPanel
			//
			this.buttonPanel.Controls.Add(this.acceptButton);
			this.buttonPanel.Controls.Add(this.closeButton);
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonPanel.Location = new System.Drawing.Point(0, 321);
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(484, 40);
			this.buttonPanel.TabIndex = 1;
			//
			// acceptButton
			//
			this.acceptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.acceptButton.Location = new System.Drawing.Point(266, 8);
			this.acceptButton.Name = "acceptButton";
			this.acceptButton.Size = new System.Drawing.Size(110, 25);
			this.acceptButton.TabIndex = 0;
			this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
			//
			// closeButton
			//
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(382, 8);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(90, 25);
			this.closeButton.TabIndex = 1;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			//
			// NotesForm
			//
			this.AcceptButton = this.acceptButton;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(484, 361);
			this.Controls.Add(this.notesTextBox);
			this.Controls.Add(this.buttonPanel);
			this.MinimizeBox = false;
			this.Name = "NotesForm";
			this.ShowInTaskbar = false;
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Downloads the version whose notes are shown (the updater's download action).
		/// </summary>
		private void acceptButton_Click(object sender, EventArgs e)
		{
			ResourceConverter.DoAction(this, StringTable.ReadText1192(), EventArgs.Empty);
			Close();
		}
		private void closeButton_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
