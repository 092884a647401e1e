namespace App.Forms
{
	partial class LoginForm
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtBlockedName = new controls.element.BlockedTextBox();
			this.labelSpid = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.loginTextBox = new System.Windows.Forms.TextBox();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.saveLoginPasswordCheckBox = new System.Windows.Forms.CheckBox();
			this.version = new System.Windows.Forms.Label();
			this.link = new System.Windows.Forms.LinkLabel();
			this.link1 = new System.Windows.Forms.LinkLabel();
			this.btnTest = new controls.element.MyButton();
			this.ok = new controls.element.MyButton();
			this.apply = new controls.element.MyButton();
			this.cancel = new controls.element.MyButton();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(420, 60);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label1.Location = new System.Drawing.Point(12, 68);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(396, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "label1";
			// 
			// richTextBox1
			// 
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox1.Location = new System.Drawing.Point(12, 88);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.richTextBox1.Size = new System.Drawing.Size(396, 40);
			this.richTextBox1.TabIndex = 2;
			this.richTextBox1.TabStop = false;
			this.richTextBox1.Text = "";
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(12, 139);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(110, 16);
			this.lblName.TabIndex = 3;
			this.lblName.Text = "lblName";
			// 
			// txtBlockedName
			// 
			this.txtBlockedName.Location = new System.Drawing.Point(128, 136);
			this.txtBlockedName.Name = "txtBlockedName";
			this.txtBlockedName.Size = new System.Drawing.Size(260, 20);
			this.txtBlockedName.TabIndex = 4;
			// 
			// labelSpid
			// 
			this.labelSpid.AutoSize = true;
			this.labelSpid.Location = new System.Drawing.Point(393, 139);
			this.labelSpid.Name = "labelSpid";
			this.labelSpid.Size = new System.Drawing.Size(13, 13);
			this.labelSpid.TabIndex = 5;
			this.labelSpid.Text = "?";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 167);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "label2";
			// 
			// loginTextBox
			// 
			this.loginTextBox.Location = new System.Drawing.Point(128, 164);
			this.loginTextBox.Name = "loginTextBox";
			this.loginTextBox.Size = new System.Drawing.Size(260, 20);
			this.loginTextBox.TabIndex = 7;
			// 
			// passwordLabel
			// 
			this.passwordLabel.Location = new System.Drawing.Point(12, 195);
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.Size = new System.Drawing.Size(110, 16);
			this.passwordLabel.TabIndex = 8;
			this.passwordLabel.Text = "passwordLabel";
			// 
			// passwordTextBox
			// 
			this.passwordTextBox.Location = new System.Drawing.Point(128, 192);
			this.passwordTextBox.Name = "passwordTextBox";
			this.passwordTextBox.Size = new System.Drawing.Size(260, 20);
			this.passwordTextBox.TabIndex = 9;
			this.passwordTextBox.UseSystemPasswordChar = true;
			// 
			// saveLoginPasswordCheckBox
			// 
			this.saveLoginPasswordCheckBox.AutoSize = true;
			this.saveLoginPasswordCheckBox.Location = new System.Drawing.Point(128, 220);
			this.saveLoginPasswordCheckBox.Name = "saveLoginPasswordCheckBox";
			this.saveLoginPasswordCheckBox.Size = new System.Drawing.Size(150, 17);
			this.saveLoginPasswordCheckBox.TabIndex = 10;
			this.saveLoginPasswordCheckBox.Text = "saveLoginPasswordCheckBox";
			this.saveLoginPasswordCheckBox.UseVisualStyleBackColor = true;
			// 
			// version
			// 
			this.version.AutoSize = true;
			this.version.ForeColor = System.Drawing.SystemColors.GrayText;
			this.version.Location = new System.Drawing.Point(12, 248);
			this.version.Name = "version";
			this.version.Size = new System.Drawing.Size(41, 13);
			this.version.TabIndex = 11;
			this.version.Text = "version";
			// 
			// link
			// 
			this.link.AutoSize = true;
			this.link.Location = new System.Drawing.Point(12, 270);
			this.link.Name = "link";
			this.link.Size = new System.Drawing.Size(23, 13);
			this.link.TabIndex = 12;
			this.link.TabStop = true;
			this.link.Text = "link";
			this.link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			// 
			// link1
			// 
			this.link1.AutoSize = true;
			this.link1.Location = new System.Drawing.Point(12, 290);
			this.link1.Name = "link1";
			this.link1.Size = new System.Drawing.Size(29, 13);
			this.link1.TabIndex = 13;
			this.link1.TabStop = true;
			this.link1.Text = "link1";
			this.link1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link1_LinkClicked);
			// 
			// btnTest
			// 
			this.btnTest.Location = new System.Drawing.Point(171, 280);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(75, 23);
			this.btnTest.TabIndex = 14;
			this.btnTest.Text = "btnTest";
			this.btnTest.UseVisualStyleBackColor = true;
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// ok
			// 
			this.ok.Location = new System.Drawing.Point(252, 280);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 15;
			this.ok.Text = "ok";
			this.ok.UseVisualStyleBackColor = true;
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// apply
			// 
			this.apply.Location = new System.Drawing.Point(252, 251);
			this.apply.Name = "apply";
			this.apply.Size = new System.Drawing.Size(75, 23);
			this.apply.TabIndex = 16;
			this.apply.Text = "apply";
			this.apply.UseVisualStyleBackColor = true;
			this.apply.Visible = false;
			this.apply.Click += new System.EventHandler(this.apply_Click);
			// 
			// cancel
			// 
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(333, 280);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 17;
			this.cancel.Text = "cancel";
			this.cancel.UseVisualStyleBackColor = true;
			// 
			// LoginForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(420, 315);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtBlockedName);
			this.Controls.Add(this.labelSpid);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.loginTextBox);
			this.Controls.Add(this.passwordLabel);
			this.Controls.Add(this.passwordTextBox);
			this.Controls.Add(this.saveLoginPasswordCheckBox);
			this.Controls.Add(this.version);
			this.Controls.Add(this.link);
			this.Controls.Add(this.link1);
			this.Controls.Add(this.btnTest);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.apply);
			this.Controls.Add(this.cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "LoginForm";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
