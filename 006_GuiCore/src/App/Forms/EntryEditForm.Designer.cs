namespace App.Forms
{
	partial class EntryEditForm
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.deviceCatalogPanel = new System.Windows.Forms.Panel();
			this.vendso = new System.Windows.Forms.ComboBox();
			this.vendorCodeLabel = new System.Windows.Forms.Label();
			this.locationso = new System.Windows.Forms.ComboBox();
			this.locationLabel = new System.Windows.Forms.Label();
			this.deviceso = new System.Windows.Forms.ComboBox();
			this.deviceLabel = new System.Windows.Forms.Label();
			this.tabControl1 = new Crownwood.DotNetMagic.Controls.TabControl();
			this.tabPage2 = new Crownwood.DotNetMagic.Controls.TabPage();
			this.descriptionPanel = new System.Windows.Forms.Panel();
			this.comments = new System.Windows.Forms.RichTextBox();
			this.tabPage1 = new Crownwood.DotNetMagic.Controls.TabPage();
			this.image = new System.Windows.Forms.PictureBox();
			this.synhronize = new controls.element.MyButton();
			this.close = new controls.element.MyButton();
			this.statusBar = new Crownwood.DotNetMagic.Controls.StatusBarControl();
			this.location = new Crownwood.DotNetMagic.Controls.StatusPanel();
			this.deviceCatalogPanel.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.descriptionPanel.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.image)).BeginInit();
			this.statusBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// deviceCatalogPanel
			// 
			this.deviceCatalogPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.deviceCatalogPanel.Controls.Add(this.vendso);
			this.deviceCatalogPanel.Controls.Add(this.vendorCodeLabel);
			this.deviceCatalogPanel.Controls.Add(this.locationso);
			this.deviceCatalogPanel.Controls.Add(this.locationLabel);
			this.deviceCatalogPanel.Controls.Add(this.deviceso);
			this.deviceCatalogPanel.Controls.Add(this.deviceLabel);
			this.deviceCatalogPanel.Location = new System.Drawing.Point(8, 8);
			this.deviceCatalogPanel.Name = "deviceCatalogPanel";
			this.deviceCatalogPanel.Size = new System.Drawing.Size(456, 88);
			this.deviceCatalogPanel.TabIndex = 0;
			// 
			// vendso
			// 
			this.vendso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vendso.FormattingEnabled = true;
			this.vendso.Location = new System.Drawing.Point(96, 4);
			this.vendso.Name = "vendso";
			this.vendso.Size = new System.Drawing.Size(356, 21);
			this.vendso.TabIndex = 1;
			// 
			// vendorCodeLabel
			// 
			this.vendorCodeLabel.Location = new System.Drawing.Point(4, 7);
			this.vendorCodeLabel.Name = "vendorCodeLabel";
			this.vendorCodeLabel.Size = new System.Drawing.Size(88, 16);
			this.vendorCodeLabel.TabIndex = 0;
			this.vendorCodeLabel.Text = "To:";
			// 
			// locationso
			// 
			this.locationso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.locationso.FormattingEnabled = true;
			this.locationso.Location = new System.Drawing.Point(96, 32);
			this.locationso.Name = "locationso";
			this.locationso.Size = new System.Drawing.Size(356, 21);
			this.locationso.TabIndex = 3;
			// 
			// locationLabel
			// 
			this.locationLabel.Location = new System.Drawing.Point(4, 35);
			this.locationLabel.Name = "locationLabel";
			this.locationLabel.Size = new System.Drawing.Size(88, 16);
			this.locationLabel.TabIndex = 2;
			this.locationLabel.Text = "Copy to:";
			// 
			// deviceso
			// 
			this.deviceso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.deviceso.FormattingEnabled = true;
			this.deviceso.Location = new System.Drawing.Point(96, 60);
			this.deviceso.Name = "deviceso";
			this.deviceso.Size = new System.Drawing.Size(356, 21);
			this.deviceso.TabIndex = 5;
			// 
			// deviceLabel
			// 
			this.deviceLabel.Location = new System.Drawing.Point(4, 63);
			this.deviceLabel.Name = "deviceLabel";
			this.deviceLabel.Size = new System.Drawing.Size(88, 16);
			this.deviceLabel.TabIndex = 4;
			this.deviceLabel.Text = "Subject:";
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Location = new System.Drawing.Point(8, 100);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(456, 236);
			this.tabControl1.TabIndex = 1;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.descriptionPanel);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(448, 210);
			this.tabPage2.TabIndex = 0;
			this.tabPage2.Text = "Message";
			// 
			// descriptionPanel
			// 
			this.descriptionPanel.Controls.Add(this.comments);
			this.descriptionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.descriptionPanel.Location = new System.Drawing.Point(0, 0);
			this.descriptionPanel.Name = "descriptionPanel";
			this.descriptionPanel.Padding = new System.Windows.Forms.Padding(2);
			this.descriptionPanel.Size = new System.Drawing.Size(448, 210);
			this.descriptionPanel.TabIndex = 0;
			// 
			// comments
			// 
			this.comments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.comments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comments.Location = new System.Drawing.Point(2, 2);
			this.comments.Name = "comments";
			this.comments.Size = new System.Drawing.Size(444, 206);
			this.comments.TabIndex = 0;
			this.comments.Text = "";
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.image);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(448, 210);
			this.tabPage1.TabIndex = 1;
			this.tabPage1.Text = "Picture";
			// 
			// image
			// 
			this.image.Dock = System.Windows.Forms.DockStyle.Fill;
			this.image.Location = new System.Drawing.Point(0, 0);
			this.image.Name = "image";
			this.image.Size = new System.Drawing.Size(448, 210);
			this.image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.image.TabIndex = 0;
			this.image.TabStop = false;
			// 
			// synhronize
			// 
			this.synhronize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.synhronize.Location = new System.Drawing.Point(296, 344);
			this.synhronize.Name = "synhronize";
			this.synhronize.Size = new System.Drawing.Size(80, 24);
			this.synhronize.TabIndex = 2;
			this.synhronize.Text = "Send";
			this.synhronize.Click += new System.EventHandler(this.synhronize_Click);
			// 
			// close
			// 
			this.close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.close.Location = new System.Drawing.Point(384, 344);
			this.close.Name = "close";
			this.close.Size = new System.Drawing.Size(80, 24);
			this.close.TabIndex = 3;
			this.close.Text = "Cancel";
			this.close.Click += new System.EventHandler(this.close_Click);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 376);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(472, 22);
			this.statusBar.StatusPanels.AddRange(new Crownwood.DotNetMagic.Controls.StatusPanel[] {
			this.location});
			this.statusBar.TabIndex = 4;
			// 
			// location
			// 
			this.location.AutoSizing = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.location.Name = "location";
			this.location.Text = "Ready";
			// 
			// EntryEditForm
			// 
			this.AcceptButton = this.synhronize;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.close;
			this.ClientSize = new System.Drawing.Size(472, 398);
			this.Controls.Add(this.deviceCatalogPanel);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.synhronize);
			this.Controls.Add(this.close);
			this.Controls.Add(this.statusBar);
			this.MinimumSize = new System.Drawing.Size(360, 300);
			this.Name = "EntryEditForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Send by e-mail";
			this.deviceCatalogPanel.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.descriptionPanel.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.image)).EndInit();
			this.statusBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
