namespace App.Forms
{
    internal partial class ExcelExportForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelColumns;
        private System.Windows.Forms.CheckedListBox checkedListColumns;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.TextBox textBoxFile;
        private controls.element.MyButton buttonBrowse;
        private System.Windows.Forms.Label labelSheet;
        private System.Windows.Forms.TextBox textBoxSheet;
        private controls.element.MyButton buttonExport;
        private controls.element.MyButton buttonClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelColumns = new System.Windows.Forms.Label();
            this.checkedListColumns = new System.Windows.Forms.CheckedListBox();
            this.labelFile = new System.Windows.Forms.Label();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new controls.element.MyButton();
            this.labelSheet = new System.Windows.Forms.Label();
            this.textBoxSheet = new System.Windows.Forms.TextBox();
            this.buttonExport = new controls.element.MyButton();
            this.buttonClose = new controls.element.MyButton();
            this.SuspendLayout();
            // 
            // labelColumns
            // 
            this.labelColumns.Location = new System.Drawing.Point(12, 9);
            this.labelColumns.Name = "labelColumns";
            this.labelColumns.Size = new System.Drawing.Size(300, 16);
            this.labelColumns.TabIndex = 0;
            this.labelColumns.Text = "labelColumns";
            // 
            // checkedListColumns
            // 
            this.checkedListColumns.CheckOnClick = true;
            this.checkedListColumns.FormattingEnabled = true;
            this.checkedListColumns.Location = new System.Drawing.Point(12, 28);
            this.checkedListColumns.Name = "checkedListColumns";
            this.checkedListColumns.Size = new System.Drawing.Size(300, 154);
            this.checkedListColumns.TabIndex = 1;
            // 
            // labelFile
            // 
            this.labelFile.Location = new System.Drawing.Point(12, 193);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(60, 16);
            this.labelFile.TabIndex = 2;
            this.labelFile.Text = "labelFile";
            // 
            // textBoxFile
            // 
            this.textBoxFile.Location = new System.Drawing.Point(78, 190);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new System.Drawing.Size(196, 20);
            this.textBoxFile.TabIndex = 3;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(280, 188);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(32, 23);
            this.buttonBrowse.TabIndex = 4;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // labelSheet
            // 
            this.labelSheet.Location = new System.Drawing.Point(12, 222);
            this.labelSheet.Name = "labelSheet";
            this.labelSheet.Size = new System.Drawing.Size(60, 16);
            this.labelSheet.TabIndex = 5;
            this.labelSheet.Text = "labelSheet";
            // 
            // textBoxSheet
            // 
            this.textBoxSheet.Location = new System.Drawing.Point(78, 219);
            this.textBoxSheet.Name = "textBoxSheet";
            this.textBoxSheet.Size = new System.Drawing.Size(234, 20);
            this.textBoxSheet.TabIndex = 6;
            // 
            // buttonExport
            // 
            this.buttonExport.Location = new System.Drawing.Point(156, 250);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(75, 23);
            this.buttonExport.TabIndex = 7;
            this.buttonExport.Text = "buttonExport";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(237, 250);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 8;
            this.buttonClose.Text = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // ExcelExportForm
            // 
            this.AcceptButton = this.buttonExport;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 285);
            this.Controls.Add(this.labelColumns);
            this.Controls.Add(this.checkedListColumns);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.textBoxFile);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.labelSheet);
            this.Controls.Add(this.textBoxSheet);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ExcelExportForm";
            this.ShowInTaskbar = false;
            this.Text = "ExcelExportForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
