namespace Dialogs
{
    partial class ShortcutEditorForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelParameters = new System.Windows.Forms.Label();
            this.lViArg = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lbValues = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbText = new System.Windows.Forms.TextBox();
            this.lDescription = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbShortcut = new System.Windows.Forms.ComboBox();
            this.tbShortcutKey = new Dialogs.ShortcutEditorForm.ShortcutTextBox();
            this.labelShortcutKey = new System.Windows.Forms.Label();
            this.btAdd = new controls.element.MyButton();
            this.btDelete = new controls.element.MyButton();
            this.btOk = new controls.element.MyButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelParameters
            // 
            this.labelParameters.Location = new System.Drawing.Point(8, 8);
            this.labelParameters.Name = "labelParameters";
            this.labelParameters.Size = new System.Drawing.Size(160, 16);
            this.labelParameters.TabIndex = 0;
            this.labelParameters.Text = "Groups";
            // 
            // lViArg
            // 
            this.lViArg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lViArg.FormattingEnabled = true;
            this.lViArg.IntegralHeight = false;
            this.lViArg.Location = new System.Drawing.Point(8, 28);
            this.lViArg.Name = "lViArg";
            this.lViArg.Size = new System.Drawing.Size(160, 268);
            this.lViArg.TabIndex = 1;
            this.lViArg.SelectedIndexChanged += new System.EventHandler(this.lViArg_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(176, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "Commands";
            // 
            // lbValues
            // 
            this.lbValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbValues.FormattingEnabled = true;
            this.lbValues.IntegralHeight = false;
            this.lbValues.Location = new System.Drawing.Point(176, 28);
            this.lbValues.Name = "lbValues";
            this.lbValues.Size = new System.Drawing.Size(248, 140);
            this.lbValues.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.Location = new System.Drawing.Point(176, 176);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Command:";
            // 
            // tbText
            // 
            this.tbText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbText.Location = new System.Drawing.Point(264, 173);
            this.tbText.Name = "tbText";
            this.tbText.ReadOnly = true;
            this.tbText.Size = new System.Drawing.Size(160, 20);
            this.tbText.TabIndex = 5;
            // 
            // lDescription
            // 
            this.lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lDescription.Location = new System.Drawing.Point(176, 198);
            this.lDescription.Name = "lDescription";
            this.lDescription.Size = new System.Drawing.Size(248, 30);
            this.lDescription.TabIndex = 6;
            this.lDescription.Text = "Description";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.Location = new System.Drawing.Point(176, 236);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 7;
            this.label1.Text = "Shortcut:";
            // 
            // tbShortcut
            // 
            this.tbShortcut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbShortcut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tbShortcut.FormattingEnabled = true;
            this.tbShortcut.Location = new System.Drawing.Point(264, 233);
            this.tbShortcut.Name = "tbShortcut";
            this.tbShortcut.Size = new System.Drawing.Size(160, 21);
            this.tbShortcut.TabIndex = 8;
            // 
            // tbShortcutKey
            // 
            this.tbShortcutKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbShortcutKey.Location = new System.Drawing.Point(264, 260);
            this.tbShortcutKey.Name = "tbShortcutKey";
            this.tbShortcutKey.Size = new System.Drawing.Size(160, 20);
            this.tbShortcutKey.TabIndex = 9;
            // 
            // labelShortcutKey
            // 
            this.labelShortcutKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelShortcutKey.Location = new System.Drawing.Point(176, 284);
            this.labelShortcutKey.Name = "labelShortcutKey";
            this.labelShortcutKey.Size = new System.Drawing.Size(248, 16);
            this.labelShortcutKey.TabIndex = 10;
            // 
            // btAdd
            // 
            this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAdd.Location = new System.Drawing.Point(176, 308);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(80, 24);
            this.btAdd.TabIndex = 11;
            this.btAdd.Text = "Assign";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btDelete
            // 
            this.btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDelete.Location = new System.Drawing.Point(260, 308);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(80, 24);
            this.btDelete.TabIndex = 12;
            this.btDelete.Text = "Remove";
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOk.Location = new System.Drawing.Point(344, 308);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(80, 24);
            this.btOk.TabIndex = 13;
            this.btOk.Text = "OK";
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 300;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ShortcutEditorForm
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(432, 340);
            this.Controls.Add(this.labelParameters);
            this.Controls.Add(this.lViArg);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbValues);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbText);
            this.Controls.Add(this.lDescription);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbShortcut);
            this.Controls.Add(this.tbShortcutKey);
            this.Controls.Add(this.labelShortcutKey);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.btOk);
            this.MinimumSize = new System.Drawing.Size(440, 300);
            this.Name = "ShortcutEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hot keys";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
