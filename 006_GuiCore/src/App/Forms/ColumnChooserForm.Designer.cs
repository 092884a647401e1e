namespace App.Forms
{
	partial class ColumnChooserForm
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gb_BaseSettings = new System.Windows.Forms.GroupBox();
			this.checkedInnerSettingsList = new System.Windows.Forms.CheckedListBox();
			this.gb_InnerSettings = new System.Windows.Forms.GroupBox();
			this.InnerSettings = new System.Windows.Forms.PropertyGrid();
			this.gb_ViewModeBar = new System.Windows.Forms.GroupBox();
			this.bOk = new controls.element.MyButton();
			this.bCancel = new controls.element.MyButton();
			this.gb_BaseSettings.SuspendLayout();
			this.gb_InnerSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// gb_BaseSettings
			// 
			this.gb_BaseSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.gb_BaseSettings.Controls.Add(this.checkedInnerSettingsList);
			this.gb_BaseSettings.Location = new System.Drawing.Point(8, 8);
			this.gb_BaseSettings.Name = "gb_BaseSettings";
			this.gb_BaseSettings.Padding = new System.Windows.Forms.Padding(6);
			this.gb_BaseSettings.Size = new System.Drawing.Size(180, 376);
			this.gb_BaseSettings.TabIndex = 0;
			this.gb_BaseSettings.TabStop = false;
			this.gb_BaseSettings.Text = "Columns";
			// 
			// checkedInnerSettingsList
			// 
			this.checkedInnerSettingsList.CheckOnClick = true;
			this.checkedInnerSettingsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkedInnerSettingsList.FormattingEnabled = true;
			this.checkedInnerSettingsList.IntegralHeight = false;
			this.checkedInnerSettingsList.Location = new System.Drawing.Point(6, 19);
			this.checkedInnerSettingsList.Name = "checkedInnerSettingsList";
			this.checkedInnerSettingsList.Size = new System.Drawing.Size(168, 351);
			this.checkedInnerSettingsList.TabIndex = 0;
			this.checkedInnerSettingsList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedInnerSettingsList_ItemCheck);
			this.checkedInnerSettingsList.SelectedIndexChanged += new System.EventHandler(this.checkedInnerSettingsList_SelectedIndexChanged);
			// 
			// gb_InnerSettings
			// 
			this.gb_InnerSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gb_InnerSettings.Controls.Add(this.InnerSettings);
			this.gb_InnerSettings.Location = new System.Drawing.Point(196, 8);
			this.gb_InnerSettings.Name = "gb_InnerSettings";
			this.gb_InnerSettings.Padding = new System.Windows.Forms.Padding(6);
			this.gb_InnerSettings.Size = new System.Drawing.Size(300, 280);
			this.gb_InnerSettings.TabIndex = 1;
			this.gb_InnerSettings.TabStop = false;
			this.gb_InnerSettings.Text = "Column settings";
			// 
			// InnerSettings
			// 
			this.InnerSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.InnerSettings.HelpVisible = false;
			this.InnerSettings.Location = new System.Drawing.Point(6, 19);
			this.InnerSettings.Name = "InnerSettings";
			this.InnerSettings.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.InnerSettings.Size = new System.Drawing.Size(288, 255);
			this.InnerSettings.TabIndex = 0;
			this.InnerSettings.ToolbarVisible = false;
			this.InnerSettings.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.InnerSettings_PropertyValueChanged);
			// 
			// gb_ViewModeBar
			// 
			this.gb_ViewModeBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gb_ViewModeBar.Location = new System.Drawing.Point(196, 292);
			this.gb_ViewModeBar.Name = "gb_ViewModeBar";
			this.gb_ViewModeBar.Padding = new System.Windows.Forms.Padding(6);
			this.gb_ViewModeBar.Size = new System.Drawing.Size(300, 92);
			this.gb_ViewModeBar.TabIndex = 2;
			this.gb_ViewModeBar.TabStop = false;
			this.gb_ViewModeBar.Text = "Preview";
			// 
			// bOk
			// 
			this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOk.Location = new System.Drawing.Point(328, 392);
			this.bOk.Name = "bOk";
			this.bOk.Size = new System.Drawing.Size(80, 24);
			this.bOk.TabIndex = 3;
			this.bOk.Text = "OK";
			this.bOk.Click += new System.EventHandler(this.bOk_Click);
			// 
			// bCancel
			// 
			this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(416, 392);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(80, 24);
			this.bCancel.TabIndex = 4;
			this.bCancel.Text = "Cancel";
			// 
			// ColumnChooserForm
			// 
			this.AcceptButton = this.bOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(504, 424);
			this.Controls.Add(this.gb_BaseSettings);
			this.Controls.Add(this.gb_InnerSettings);
			this.Controls.Add(this.gb_ViewModeBar);
			this.Controls.Add(this.bOk);
			this.Controls.Add(this.bCancel);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(480, 360);
			this.Name = "ColumnChooserForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Columns";
			this.gb_BaseSettings.ResumeLayout(false);
			this.gb_InnerSettings.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
