namespace App.Forms
{
    partial class PromptDialog
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblToPage = new System.Windows.Forms.Label();
            this.numPageFrom = new controls.element.PFNumeric();
            this.btPrint = new controls.element.MyButton();
            this.btCancel = new controls.element.MyButton();
            ((System.ComponentModel.ISupportInitialize)(this.numPageFrom)).BeginInit();
            this.SuspendLayout();
            // 
            // lblToPage
            // 
            this.lblToPage.Location = new System.Drawing.Point(12, 15);
            this.lblToPage.Name = "lblToPage";
            this.lblToPage.Size = new System.Drawing.Size(110, 16);
            this.lblToPage.TabIndex = 0;
            this.lblToPage.Text = "lblToPage";
            // 
            // numPageFrom
            // 
            this.numPageFrom.DecimalPlaces = 1;
            this.numPageFrom.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numPageFrom.Location = new System.Drawing.Point(128, 12);
            this.numPageFrom.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numPageFrom.Name = "numPageFrom";
            this.numPageFrom.Size = new System.Drawing.Size(110, 20);
            this.numPageFrom.TabIndex = 1;
            // 
            // btPrint
            // 
            this.btPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btPrint.Location = new System.Drawing.Point(82, 46);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(75, 23);
            this.btPrint.TabIndex = 2;
            this.btPrint.Text = "OK";
            this.btPrint.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(163, 46);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 3;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // PromptDialog
            // 
            this.AcceptButton = this.btPrint;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(250, 81);
            this.Controls.Add(this.lblToPage);
            this.Controls.Add(this.numPageFrom);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PromptDialog";
            this.ShowInTaskbar = false;
            this.Text = "PromptDialog";
            ((System.ComponentModel.ISupportInitialize)(this.numPageFrom)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
