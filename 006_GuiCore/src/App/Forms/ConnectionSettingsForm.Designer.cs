namespace App.Forms
{
	partial class ConnectionSettingsForm
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.FieldHV = new System.Windows.Forms.Label();
			this.ipElements = new System.Windows.Forms.ListBox();
			this.FieldMC = new System.Windows.Forms.Label();
			this.cbProtocolList = new System.Windows.Forms.ComboBox();
			this.imgNewElement = new controls.element.MyButton();
			this.imgProperties = new controls.element.MyButton();
			this.imgDeleteElement = new controls.element.MyButton();
			this.chProxyEnabled = new System.Windows.Forms.CheckBox();
			this.FieldA = new System.Windows.Forms.Label();
			this.ipAddress = new System.Windows.Forms.TextBox();
			this.FieldN = new System.Windows.Forms.Label();
			this.ipName = new System.Windows.Forms.TextBox();
			this.FieldP = new System.Windows.Forms.Label();
			this.ipPort = new System.Windows.Forms.TextBox();
			this.FieldHR = new System.Windows.Forms.Label();
			this.chShowLocationFinder = new System.Windows.Forms.CheckBox();
			this.chShowMacroVariablesPanel = new System.Windows.Forms.CheckBox();
			this.imgOK = new controls.element.MyButton();
			this.imgCancel = new controls.element.MyButton();
			this.imgApply = new controls.element.MyButton();
			this.SuspendLayout();
			// 
			// FieldHV
			// 
			this.FieldHV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.FieldHV.Location = new System.Drawing.Point(8, 8);
			this.FieldHV.Name = "FieldHV";
			this.FieldHV.Size = new System.Drawing.Size(300, 16);
			this.FieldHV.TabIndex = 0;
			this.FieldHV.Text = "Market connections";
			// 
			// ipElements
			// 
			this.ipElements.FormattingEnabled = true;
			this.ipElements.IntegralHeight = false;
			this.ipElements.Location = new System.Drawing.Point(8, 28);
			this.ipElements.Name = "ipElements";
			this.ipElements.Size = new System.Drawing.Size(300, 108);
			this.ipElements.TabIndex = 1;
			this.ipElements.SelectedIndexChanged += new System.EventHandler(this.ipElements_SelectedIndexChanged);
			this.ipElements.DoubleClick += new System.EventHandler(this.ipElements_DoubleClick);
			// 
			// FieldMC
			// 
			this.FieldMC.Location = new System.Drawing.Point(8, 144);
			this.FieldMC.Name = "FieldMC";
			this.FieldMC.Size = new System.Drawing.Size(120, 16);
			this.FieldMC.TabIndex = 2;
			this.FieldMC.Text = "Available:";
			// 
			// cbProtocolList
			// 
			this.cbProtocolList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbProtocolList.FormattingEnabled = true;
			this.cbProtocolList.Location = new System.Drawing.Point(132, 141);
			this.cbProtocolList.Name = "cbProtocolList";
			this.cbProtocolList.Size = new System.Drawing.Size(176, 21);
			this.cbProtocolList.TabIndex = 3;
			this.cbProtocolList.SelectedIndexChanged += new System.EventHandler(this.cbProtocolList_SelectedIndexChanged);
			// 
			// imgNewElement
			// 
			this.imgNewElement.Location = new System.Drawing.Point(316, 140);
			this.imgNewElement.Name = "imgNewElement";
			this.imgNewElement.Size = new System.Drawing.Size(88, 24);
			this.imgNewElement.TabIndex = 4;
			this.imgNewElement.Text = "New";
			this.imgNewElement.Click += new System.EventHandler(this.imgNewElement_Click);
			// 
			// imgProperties
			// 
			this.imgProperties.Location = new System.Drawing.Point(316, 28);
			this.imgProperties.Name = "imgProperties";
			this.imgProperties.Size = new System.Drawing.Size(88, 24);
			this.imgProperties.TabIndex = 5;
			this.imgProperties.Text = "Properties";
			this.imgProperties.Click += new System.EventHandler(this.imgProperties_Click);
			// 
			// imgDeleteElement
			// 
			this.imgDeleteElement.Location = new System.Drawing.Point(316, 58);
			this.imgDeleteElement.Name = "imgDeleteElement";
			this.imgDeleteElement.Size = new System.Drawing.Size(88, 24);
			this.imgDeleteElement.TabIndex = 6;
			this.imgDeleteElement.Text = "Delete";
			this.imgDeleteElement.Click += new System.EventHandler(this.imgDeleteElement_Click);
			// 
			// chProxyEnabled
			// 
			this.chProxyEnabled.Location = new System.Drawing.Point(8, 176);
			this.chProxyEnabled.Name = "chProxyEnabled";
			this.chProxyEnabled.Size = new System.Drawing.Size(300, 20);
			this.chProxyEnabled.TabIndex = 7;
			this.chProxyEnabled.Text = "Use a proxy server";
			this.chProxyEnabled.CheckedChanged += new System.EventHandler(this.ProxyEnabled);
			// 
			// FieldA
			// 
			this.FieldA.Location = new System.Drawing.Point(24, 203);
			this.FieldA.Name = "FieldA";
			this.FieldA.Size = new System.Drawing.Size(104, 16);
			this.FieldA.TabIndex = 8;
			this.FieldA.Text = "Address:";
			// 
			// ipAddress
			// 
			this.ipAddress.Location = new System.Drawing.Point(132, 200);
			this.ipAddress.Name = "ipAddress";
			this.ipAddress.Size = new System.Drawing.Size(176, 20);
			this.ipAddress.TabIndex = 9;
			// 
			// FieldN
			// 
			this.FieldN.Location = new System.Drawing.Point(24, 229);
			this.FieldN.Name = "FieldN";
			this.FieldN.Size = new System.Drawing.Size(104, 16);
			this.FieldN.TabIndex = 10;
			this.FieldN.Text = "User:";
			// 
			// ipName
			// 
			this.ipName.Location = new System.Drawing.Point(132, 226);
			this.ipName.Name = "ipName";
			this.ipName.Size = new System.Drawing.Size(176, 20);
			this.ipName.TabIndex = 11;
			// 
			// FieldP
			// 
			this.FieldP.Location = new System.Drawing.Point(24, 255);
			this.FieldP.Name = "FieldP";
			this.FieldP.Size = new System.Drawing.Size(104, 16);
			this.FieldP.TabIndex = 12;
			this.FieldP.Text = "Password:";
			// 
			// ipPort
			// 
			this.ipPort.Location = new System.Drawing.Point(132, 252);
			this.ipPort.Name = "ipPort";
			this.ipPort.PasswordChar = '*';
			this.ipPort.Size = new System.Drawing.Size(176, 20);
			this.ipPort.TabIndex = 13;
			// 
			// FieldHR
			// 
			this.FieldHR.Location = new System.Drawing.Point(8, 280);
			this.FieldHR.Name = "FieldHR";
			this.FieldHR.Size = new System.Drawing.Size(300, 16);
			this.FieldHR.TabIndex = 14;
			this.FieldHR.Text = "Filters";
			this.FieldHR.Visible = false;
			// 
			// chShowLocationFinder
			// 
			this.chShowLocationFinder.Location = new System.Drawing.Point(8, 300);
			this.chShowLocationFinder.Name = "chShowLocationFinder";
			this.chShowLocationFinder.Size = new System.Drawing.Size(300, 20);
			this.chShowLocationFinder.TabIndex = 15;
			this.chShowLocationFinder.Text = "Show the location finder";
			this.chShowLocationFinder.Visible = false;
			// 
			// chShowMacroVariablesPanel
			// 
			this.chShowMacroVariablesPanel.Location = new System.Drawing.Point(8, 324);
			this.chShowMacroVariablesPanel.Name = "chShowMacroVariablesPanel";
			this.chShowMacroVariablesPanel.Size = new System.Drawing.Size(300, 20);
			this.chShowMacroVariablesPanel.TabIndex = 16;
			this.chShowMacroVariablesPanel.Text = "Show the macro variables";
			this.chShowMacroVariablesPanel.Visible = false;
			// 
			// imgOK
			// 
			this.imgOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.imgOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.imgOK.Location = new System.Drawing.Point(132, 288);
			this.imgOK.Name = "imgOK";
			this.imgOK.Size = new System.Drawing.Size(88, 24);
			this.imgOK.TabIndex = 17;
			this.imgOK.Text = "OK";
			this.imgOK.Click += new System.EventHandler(this.imgOK_Click);
			// 
			// imgCancel
			// 
			this.imgCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.imgCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.imgCancel.Location = new System.Drawing.Point(224, 288);
			this.imgCancel.Name = "imgCancel";
			this.imgCancel.Size = new System.Drawing.Size(88, 24);
			this.imgCancel.TabIndex = 18;
			this.imgCancel.Text = "Cancel";
			this.imgCancel.Click += new System.EventHandler(this.imgCancel_Click);
			// 
			// imgApply
			// 
			this.imgApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.imgApply.Location = new System.Drawing.Point(316, 288);
			this.imgApply.Name = "imgApply";
			this.imgApply.Size = new System.Drawing.Size(88, 24);
			this.imgApply.TabIndex = 19;
			this.imgApply.Text = "Apply";
			this.imgApply.Click += new System.EventHandler(this.imgApply_Click);
			// 
			// ConnectionSettingsForm
			// 
			this.AcceptButton = this.imgOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.imgCancel;
			this.ClientSize = new System.Drawing.Size(412, 320);
			this.Controls.Add(this.FieldHV);
			this.Controls.Add(this.ipElements);
			this.Controls.Add(this.FieldMC);
			this.Controls.Add(this.cbProtocolList);
			this.Controls.Add(this.imgNewElement);
			this.Controls.Add(this.imgProperties);
			this.Controls.Add(this.imgDeleteElement);
			this.Controls.Add(this.chProxyEnabled);
			this.Controls.Add(this.FieldA);
			this.Controls.Add(this.ipAddress);
			this.Controls.Add(this.FieldN);
			this.Controls.Add(this.ipName);
			this.Controls.Add(this.FieldP);
			this.Controls.Add(this.ipPort);
			this.Controls.Add(this.FieldHR);
			this.Controls.Add(this.chShowLocationFinder);
			this.Controls.Add(this.chShowMacroVariablesPanel);
			this.Controls.Add(this.imgOK);
			this.Controls.Add(this.imgCancel);
			this.Controls.Add(this.imgApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectionSettingsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Connection settings";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
