namespace App.Layout
{
	internal partial class SearchDialog
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxColumn = new System.Windows.Forms.ComboBox();
			this.checkBoxCase = new System.Windows.Forms.CheckBox();
			this.checkBoxBack = new System.Windows.Forms.CheckBox();
			this.checkBoxWrap = new System.Windows.Forms.CheckBox();
			this.buttonFind = new controls.element.MyButton();
			this.buttonClose = new controls.element.MyButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			// 
			// comboBoxColumn
			// 
			this.comboBoxColumn.FormattingEnabled = true;
			this.comboBoxColumn.Location = new System.Drawing.Point(88, 12);
			this.comboBoxColumn.Name = "comboBoxColumn";
			this.comboBoxColumn.Size = new System.Drawing.Size(200, 21);
			this.comboBoxColumn.TabIndex = 1;
			// 
			// checkBoxCase
			// 
			this.checkBoxCase.AutoSize = true;
			this.checkBoxCase.Location = new System.Drawing.Point(15, 45);
			this.checkBoxCase.Name = "checkBoxCase";
			this.checkBoxCase.Size = new System.Drawing.Size(83, 17);
			this.checkBoxCase.TabIndex = 2;
			this.checkBoxCase.Text = "checkBoxCase";
			this.checkBoxCase.UseVisualStyleBackColor = true;
			// 
			// checkBoxBack
			// 
			this.checkBoxBack.AutoSize = true;
			this.checkBoxBack.Location = new System.Drawing.Point(15, 68);
			this.checkBoxBack.Name = "checkBoxBack";
			this.checkBoxBack.Size = new System.Drawing.Size(83, 17);
			this.checkBoxBack.TabIndex = 3;
			this.checkBoxBack.Text = "checkBoxBack";
			this.checkBoxBack.UseVisualStyleBackColor = true;
			// 
			// checkBoxWrap
			// 
			this.checkBoxWrap.AutoSize = true;
			this.checkBoxWrap.Location = new System.Drawing.Point(15, 91);
			this.checkBoxWrap.Name = "checkBoxWrap";
			this.checkBoxWrap.Size = new System.Drawing.Size(83, 17);
			this.checkBoxWrap.TabIndex = 4;
			this.checkBoxWrap.Text = "checkBoxWrap";
			this.checkBoxWrap.UseVisualStyleBackColor = true;
			// 
			// buttonFind
			// 
			this.buttonFind.Location = new System.Drawing.Point(296, 10);
			this.buttonFind.Name = "buttonFind";
			this.buttonFind.Size = new System.Drawing.Size(75, 23);
			this.buttonFind.TabIndex = 5;
			this.buttonFind.Text = "buttonFind";
			this.buttonFind.UseVisualStyleBackColor = true;
			this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(296, 39);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 6;
			this.buttonClose.Text = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// SearchDialog
			// 
			this.AcceptButton = this.buttonFind;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(383, 120);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBoxColumn);
			this.Controls.Add(this.checkBoxCase);
			this.Controls.Add(this.checkBoxBack);
			this.Controls.Add(this.checkBoxWrap);
			this.Controls.Add(this.buttonFind);
			this.Controls.Add(this.buttonClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchDialog";
			this.ShowInTaskbar = false;
			this.Text = "SearchDialog";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
