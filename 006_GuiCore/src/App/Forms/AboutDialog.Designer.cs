namespace App.Forms
{
  partial class AboutDialog
  {
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.rtbCopyright = new System.Windows.Forms.RichTextBox();
      this.gbLocale = new System.Windows.Forms.GroupBox();
      this.btLocale = new System.Windows.Forms.Button();
      this.btOk = new System.Windows.Forms.Button();
      this.btCancel = new System.Windows.Forms.Button();
      this.gbLocale.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label1.Location = new System.Drawing.Point(12, 9);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(370, 20);
      this.label1.TabIndex = 0;
      this.label1.Text = "label1";
      // 
      // rtbCopyright
      // 
      this.rtbCopyright.Location = new System.Drawing.Point(12, 32);
      this.rtbCopyright.Name = "rtbCopyright";
      this.rtbCopyright.ReadOnly = true;
      this.rtbCopyright.Size = new System.Drawing.Size(370, 150);
      this.rtbCopyright.TabIndex = 1;
      this.rtbCopyright.Text = "";
      // 
      // gbLocale
      // 
      this.gbLocale.Controls.Add(this.btLocale);
      this.gbLocale.Location = new System.Drawing.Point(12, 188);
      this.gbLocale.Name = "gbLocale";
      this.gbLocale.Size = new System.Drawing.Size(370, 52);
      this.gbLocale.TabIndex = 2;
      this.gbLocale.TabStop = false;
      // 
      // btLocale
      // 
      this.btLocale.Location = new System.Drawing.Point(10, 19);
      this.btLocale.Name = "btLocale";
      this.btLocale.Size = new System.Drawing.Size(120, 23);
      this.btLocale.TabIndex = 0;
      this.btLocale.Text = "btLocale";
      this.btLocale.UseVisualStyleBackColor = true;
      this.btLocale.Click += new System.EventHandler(this.btLocale_Click);
      // 
      // btOk
      // 
      this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btOk.Location = new System.Drawing.Point(226, 250);
      this.btOk.Name = "btOk";
      this.btOk.Size = new System.Drawing.Size(75, 23);
      this.btOk.TabIndex = 3;
      this.btOk.Text = "OK";
      this.btOk.UseVisualStyleBackColor = true;
      // 
      // btCancel
      // 
      this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btCancel.Location = new System.Drawing.Point(307, 250);
      this.btCancel.Name = "btCancel";
      this.btCancel.Size = new System.Drawing.Size(75, 23);
      this.btCancel.TabIndex = 4;
      this.btCancel.Text = "Cancel";
      this.btCancel.UseVisualStyleBackColor = true;
      // 
      // AboutDialog
      // 
      this.AcceptButton = this.btOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btCancel;
      this.ClientSize = new System.Drawing.Size(394, 285);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.rtbCopyright);
      this.Controls.Add(this.gbLocale);
      this.Controls.Add(this.btOk);
      this.Controls.Add(this.btCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AboutDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "AboutDialog";
      this.gbLocale.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
