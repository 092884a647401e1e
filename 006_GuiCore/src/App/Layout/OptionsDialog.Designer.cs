namespace App.Layout
{
	internal partial class OptionsDialog
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupAvail = new System.Windows.Forms.GroupBox();
			this.listBoxFields = new guicore.controls.element.ListBoxExtended();
			this.buttonInsert = new controls.element.MyButton();
			this.buttonRemove = new controls.element.MyButton();
			this.buttonRestore = new controls.element.MyButton();
			this.groupCurrent = new System.Windows.Forms.GroupBox();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.groupListSelector = new System.Windows.Forms.GroupBox();
			this.radioButtonAsc = new System.Windows.Forms.RadioButton();
			this.radioButtonDesc = new System.Windows.Forms.RadioButton();
			this.enableCheck = new System.Windows.Forms.CheckBox();
			this.autoSaveCheck = new System.Windows.Forms.CheckBox();
			this._buttonOk = new controls.element.MyButton();
			this._buttonCancel = new controls.element.MyButton();
			this.groupAvail.SuspendLayout();
			this.groupCurrent.SuspendLayout();
			this.groupListSelector.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupAvail
			// 
			this.groupAvail.Controls.Add(this.listBoxFields);
			this.groupAvail.Controls.Add(this.buttonInsert);
			this.groupAvail.Controls.Add(this.buttonRemove);
			this.groupAvail.Controls.Add(this.buttonRestore);
			this.groupAvail.Location = new System.Drawing.Point(12, 12);
			this.groupAvail.Name = "groupAvail";
			this.groupAvail.Size = new System.Drawing.Size(260, 250);
			this.groupAvail.TabIndex = 0;
			this.groupAvail.TabStop = false;
			this.groupAvail.Text = "groupAvail";
			// 
			// listBoxFields
			// 
			this.listBoxFields.FormattingEnabled = true;
			this.listBoxFields.Location = new System.Drawing.Point(10, 20);
			this.listBoxFields.Name = "listBoxFields";
			this.listBoxFields.Size = new System.Drawing.Size(240, 186);
			this.listBoxFields.TabIndex = 0;
			this.listBoxFields.SelectedIndexChanged += new System.EventHandler(this.listBoxFields_SelectedIndexChanged);
			// 
			// buttonInsert
			// 
			this.buttonInsert.Location = new System.Drawing.Point(10, 215);
			this.buttonInsert.Name = "buttonInsert";
			this.buttonInsert.Size = new System.Drawing.Size(75, 23);
			this.buttonInsert.TabIndex = 1;
			this.buttonInsert.Text = "buttonInsert";
			this.buttonInsert.UseVisualStyleBackColor = true;
			this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(92, 215);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(75, 23);
			this.buttonRemove.TabIndex = 2;
			this.buttonRemove.Text = "buttonRemove";
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonRestore
			// 
			this.buttonRestore.Location = new System.Drawing.Point(175, 215);
			this.buttonRestore.Name = "buttonRestore";
			this.buttonRestore.Size = new System.Drawing.Size(75, 23);
			this.buttonRestore.TabIndex = 3;
			this.buttonRestore.Text = "buttonRestore";
			this.buttonRestore.UseVisualStyleBackColor = true;
			this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
			// 
			// groupCurrent
			// 
			this.groupCurrent.Controls.Add(this.propertyGrid);
			this.groupCurrent.Location = new System.Drawing.Point(280, 12);
			this.groupCurrent.Name = "groupCurrent";
			this.groupCurrent.Size = new System.Drawing.Size(280, 250);
			this.groupCurrent.TabIndex = 1;
			this.groupCurrent.TabStop = false;
			this.groupCurrent.Text = "groupCurrent";
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.HelpVisible = false;
			this.propertyGrid.Location = new System.Drawing.Point(3, 16);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.NoSort;
			this.propertyGrid.Size = new System.Drawing.Size(274, 231);
			this.propertyGrid.TabIndex = 0;
			this.propertyGrid.ToolbarVisible = false;
			this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			// 
			// groupListSelector
			// 
			this.groupListSelector.Controls.Add(this.radioButtonAsc);
			this.groupListSelector.Controls.Add(this.radioButtonDesc);
			this.groupListSelector.Location = new System.Drawing.Point(12, 268);
			this.groupListSelector.Name = "groupListSelector";
			this.groupListSelector.Size = new System.Drawing.Size(260, 68);
			this.groupListSelector.TabIndex = 2;
			this.groupListSelector.TabStop = false;
			this.groupListSelector.Text = "groupListSelector";
			// 
			// radioButtonAsc
			// 
			this.radioButtonAsc.AutoSize = true;
			this.radioButtonAsc.Checked = true;
			this.radioButtonAsc.Location = new System.Drawing.Point(10, 19);
			this.radioButtonAsc.Name = "radioButtonAsc";
			this.radioButtonAsc.Size = new System.Drawing.Size(100, 17);
			this.radioButtonAsc.TabIndex = 0;
			this.radioButtonAsc.TabStop = true;
			this.radioButtonAsc.Text = "radioButtonAsc";
			this.radioButtonAsc.UseVisualStyleBackColor = true;
			// 
			// radioButtonDesc
			// 
			this.radioButtonDesc.AutoSize = true;
			this.radioButtonDesc.Location = new System.Drawing.Point(10, 42);
			this.radioButtonDesc.Name = "radioButtonDesc";
			this.radioButtonDesc.Size = new System.Drawing.Size(100, 17);
			this.radioButtonDesc.TabIndex = 1;
			this.radioButtonDesc.Text = "radioButtonDesc";
			this.radioButtonDesc.UseVisualStyleBackColor = true;
			// 
			// enableCheck
			// 
			this.enableCheck.AutoSize = true;
			this.enableCheck.Location = new System.Drawing.Point(283, 272);
			this.enableCheck.Name = "enableCheck";
			this.enableCheck.Size = new System.Drawing.Size(90, 17);
			this.enableCheck.TabIndex = 3;
			this.enableCheck.Text = "enableCheck";
			this.enableCheck.UseVisualStyleBackColor = true;
			// 
			// autoSaveCheck
			// 
			this.autoSaveCheck.AutoSize = true;
			this.autoSaveCheck.Location = new System.Drawing.Point(283, 295);
			this.autoSaveCheck.Name = "autoSaveCheck";
			this.autoSaveCheck.Size = new System.Drawing.Size(100, 17);
			this.autoSaveCheck.TabIndex = 4;
			this.autoSaveCheck.Text = "autoSaveCheck";
			this.autoSaveCheck.UseVisualStyleBackColor = true;
			// 
			// _buttonOk
			// 
			this._buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._buttonOk.Location = new System.Drawing.Point(404, 313);
			this._buttonOk.Name = "_buttonOk";
			this._buttonOk.Size = new System.Drawing.Size(75, 23);
			this._buttonOk.TabIndex = 5;
			this._buttonOk.Text = "OK";
			this._buttonOk.UseVisualStyleBackColor = true;
			this._buttonOk.Click += new System.EventHandler(this._buttonOk_Click);
			// 
			// _buttonCancel
			// 
			this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._buttonCancel.Location = new System.Drawing.Point(485, 313);
			this._buttonCancel.Name = "_buttonCancel";
			this._buttonCancel.Size = new System.Drawing.Size(75, 23);
			this._buttonCancel.TabIndex = 6;
			this._buttonCancel.Text = "Cancel";
			this._buttonCancel.UseVisualStyleBackColor = true;
			// 
			// OptionsDialog
			// 
			this.AcceptButton = this._buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._buttonCancel;
			this.ClientSize = new System.Drawing.Size(572, 348);
			this.Controls.Add(this.groupAvail);
			this.Controls.Add(this.groupCurrent);
			this.Controls.Add(this.groupListSelector);
			this.Controls.Add(this.enableCheck);
			this.Controls.Add(this.autoSaveCheck);
			this.Controls.Add(this._buttonOk);
			this.Controls.Add(this._buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "OptionsDialog";
			this.groupAvail.ResumeLayout(false);
			this.groupCurrent.ResumeLayout(false);
			this.groupListSelector.ResumeLayout(false);
			this.groupListSelector.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
