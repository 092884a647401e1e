namespace Configuration
{
    internal partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new MainMenuStrip();
            this.FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WindowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExtrasMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topToolbarPanel = new System.Windows.Forms.ToolStripPanel();
            this.leftToolbarPanel = new System.Windows.Forms.ToolStripPanel();
            this.bottomToolbarPanel = new System.Windows.Forms.ToolStripPanel();
            this.rightToolbarPanel = new System.Windows.Forms.ToolStripPanel();
            this.standardToolbar = new MainToolbar();
            this.viewToolbar = new MainToolbar();
            this.tradeToolbar = new MainToolbar();
            this.chartToolbar = new MainToolbar();
            this.toolsToolbar = new MainToolbar();
            this.navigationToolbar = new MainToolbar();
            this.drawingToolbar = new MainToolbar();
            this.scriptToolbar = new MainToolbar();
            this.statusToolbar = new MainToolbar();
            this.workSpaceComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.newButton = new System.Windows.Forms.ToolStripButton();
            this.closeButton = new System.Windows.Forms.ToolStripButton();
            this.contextMenu = new controls.element.MultyClickContextMenuStrip();
            this.tabMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.notifyMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panelManager = new App.Layout.DoubleClickTabControl();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.mainMenu.SuspendLayout();
            this.topToolbarPanel.SuspendLayout();
            this.standardToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItem,
            this.ViewMenuItem,
            this.ToolsMenuItem,
            this.WindowMenuItem,
            this.ExtrasMenuItem,
            this.SettingsMenuItem,
            this.HelpMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(800, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.ContextMenuStrip = this.contextMenu;
            // 
            // FileMenuItem
            // 
            this.FileMenuItem.Name = "FileMenuItem";
            this.FileMenuItem.Size = new System.Drawing.Size(60, 20);
            this.FileMenuItem.Text = "File";
            this.FileMenuItem.DropDownOpening += new System.EventHandler(this.MenuItem_DropDownOpening);
            // 
            // ViewMenuItem
            // 
            this.ViewMenuItem.Name = "ViewMenuItem";
            this.ViewMenuItem.Size = new System.Drawing.Size(60, 20);
            this.ViewMenuItem.Text = "View";
            this.ViewMenuItem.DropDownOpening += new System.EventHandler(this.MenuItem_DropDownOpening);
            // 
            // ToolsMenuItem
            // 
            this.ToolsMenuItem.Name = "ToolsMenuItem";
            this.ToolsMenuItem.Size = new System.Drawing.Size(60, 20);
            this.ToolsMenuItem.Text = "Tools";
            this.ToolsMenuItem.DropDownOpening += new System.EventHandler(this.MenuItem_DropDownOpening);
            // 
            // WindowMenuItem
            // 
            this.WindowMenuItem.Name = "WindowMenuItem";
            this.WindowMenuItem.Size = new System.Drawing.Size(60, 20);
            this.WindowMenuItem.Text = "Window";
            this.WindowMenuItem.DropDownOpening += new System.EventHandler(this.MenuItem_DropDownOpening);
            // 
            // ExtrasMenuItem
            // 
            this.ExtrasMenuItem.Name = "ExtrasMenuItem";
            this.ExtrasMenuItem.Size = new System.Drawing.Size(60, 20);
            this.ExtrasMenuItem.Text = "Extras";
            this.ExtrasMenuItem.DropDownOpening += new System.EventHandler(this.MenuItem_DropDownOpening);
            // 
            // SettingsMenuItem
            // 
            this.SettingsMenuItem.Name = "SettingsMenuItem";
            this.SettingsMenuItem.Size = new System.Drawing.Size(60, 20);
            this.SettingsMenuItem.Text = "Settings";
            this.SettingsMenuItem.DropDownOpening += new System.EventHandler(this.MenuItem_DropDownOpening);
            // 
            // HelpMenuItem
            // 
            this.HelpMenuItem.Name = "HelpMenuItem";
            this.HelpMenuItem.Size = new System.Drawing.Size(60, 20);
            this.HelpMenuItem.Text = "Help";
            this.HelpMenuItem.DropDownOpening += new System.EventHandler(this.MenuItem_DropDownOpening);
            // 
            // topToolbarPanel
            // 
            this.topToolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topToolbarPanel.Name = "topToolbarPanel";
            this.topToolbarPanel.RowMargin = new System.Windows.Forms.Padding(0);
            this.topToolbarPanel.Tag = MainToolbar.ToolbarKeyOne;
            this.topToolbarPanel.ContextMenuStrip = this.contextMenu;
            this.topToolbarPanel.Controls.Add(this.standardToolbar);
            this.topToolbarPanel.Controls.Add(this.viewToolbar);
            this.topToolbarPanel.Controls.Add(this.tradeToolbar);
            this.topToolbarPanel.Controls.Add(this.chartToolbar);
            this.topToolbarPanel.Controls.Add(this.toolsToolbar);
            this.topToolbarPanel.Controls.Add(this.navigationToolbar);
            this.topToolbarPanel.Controls.Add(this.drawingToolbar);
            this.topToolbarPanel.Controls.Add(this.scriptToolbar);
            this.topToolbarPanel.Controls.Add(this.statusToolbar);
            // 
            // leftToolbarPanel
            // 
            this.leftToolbarPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftToolbarPanel.Name = "leftToolbarPanel";
            this.leftToolbarPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.leftToolbarPanel.RowMargin = new System.Windows.Forms.Padding(0);
            this.leftToolbarPanel.Tag = MainToolbar.ToolbarKeyTwo;
            this.leftToolbarPanel.ContextMenuStrip = this.contextMenu;
            // 
            // bottomToolbarPanel
            // 
            this.bottomToolbarPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomToolbarPanel.Name = "bottomToolbarPanel";
            this.bottomToolbarPanel.RowMargin = new System.Windows.Forms.Padding(0);
            this.bottomToolbarPanel.Tag = MainToolbar.ToolbarKeyThree;
            this.bottomToolbarPanel.ContextMenuStrip = this.contextMenu;
            // 
            // rightToolbarPanel
            // 
            this.rightToolbarPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightToolbarPanel.Name = "rightToolbarPanel";
            this.rightToolbarPanel.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.rightToolbarPanel.RowMargin = new System.Windows.Forms.Padding(0);
            this.rightToolbarPanel.Tag = MainToolbar.ToolbarKeyFour;
            this.rightToolbarPanel.ContextMenuStrip = this.contextMenu;
            // 
            // standardToolbar
            // 
            this.standardToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.standardToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.workSpaceComboBox,
            this.newButton,
            this.closeButton});
            this.standardToolbar.Location = new System.Drawing.Point(3, 0);
            this.standardToolbar.Name = "standardToolbar";
            this.standardToolbar.TabIndex = 0;
            // 
            // viewToolbar
            // 
            this.viewToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.viewToolbar.Location = new System.Drawing.Point(43, 0);
            this.viewToolbar.Name = "viewToolbar";
            this.viewToolbar.TabIndex = 1;
            this.viewToolbar.Visible = false;
            // 
            // tradeToolbar
            // 
            this.tradeToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.tradeToolbar.Location = new System.Drawing.Point(83, 0);
            this.tradeToolbar.Name = "tradeToolbar";
            this.tradeToolbar.TabIndex = 2;
            this.tradeToolbar.Visible = false;
            // 
            // chartToolbar
            // 
            this.chartToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.chartToolbar.Location = new System.Drawing.Point(123, 0);
            this.chartToolbar.Name = "chartToolbar";
            this.chartToolbar.TabIndex = 3;
            this.chartToolbar.Visible = false;
            // 
            // toolsToolbar
            // 
            this.toolsToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.toolsToolbar.Location = new System.Drawing.Point(163, 0);
            this.toolsToolbar.Name = "toolsToolbar";
            this.toolsToolbar.TabIndex = 4;
            this.toolsToolbar.Visible = false;
            // 
            // navigationToolbar
            // 
            this.navigationToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.navigationToolbar.Location = new System.Drawing.Point(203, 0);
            this.navigationToolbar.Name = "navigationToolbar";
            this.navigationToolbar.TabIndex = 5;
            this.navigationToolbar.Visible = false;
            // 
            // drawingToolbar
            // 
            this.drawingToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.drawingToolbar.Location = new System.Drawing.Point(243, 0);
            this.drawingToolbar.Name = "drawingToolbar";
            this.drawingToolbar.TabIndex = 6;
            this.drawingToolbar.Visible = false;
            // 
            // scriptToolbar
            // 
            this.scriptToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.scriptToolbar.Location = new System.Drawing.Point(283, 0);
            this.scriptToolbar.Name = "scriptToolbar";
            this.scriptToolbar.TabIndex = 7;
            this.scriptToolbar.Visible = false;
            // 
            // statusToolbar
            // 
            this.statusToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.statusToolbar.Location = new System.Drawing.Point(323, 0);
            this.statusToolbar.Name = "statusToolbar";
            this.statusToolbar.TabIndex = 8;
            this.statusToolbar.Visible = false;
            // 
            // workSpaceComboBox
            // 
            this.workSpaceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.workSpaceComboBox.Name = "workSpaceComboBox";
            this.workSpaceComboBox.Size = new System.Drawing.Size(160, 25);
            this.workSpaceComboBox.SelectedIndexChanged += new System.EventHandler(this.workSpaceComboBox_SelectedIndexChanged);
            // 
            // newButton
            // 
            this.newButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.newButton.Name = "newButton";
            this.newButton.Text = "newButton";
            this.newButton.Click += new System.EventHandler(this.newButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.closeButton.Name = "closeButton";
            this.closeButton.Text = "closeButton";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // contextMenu
            // 
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // tabMenu
            // 
            this.tabMenu.Name = "tabMenu";
            // 
            // notifyMenu
            // 
            this.notifyMenu.Name = "notifyMenu";
            // 
            // panelManager
            // 
            this.panelManager.ContextMenuStrip = this.tabMenu;
            this.panelManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelManager.Name = "panelManager";
            this.panelManager.TabIndex = 2;
            this.panelManager.SelectedIndexChanged += new System.EventHandler(this.panelManager_SelectedIndexChanged);
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.logoPictureBox.TabIndex = 3;
            this.logoPictureBox.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.panelManager);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.leftToolbarPanel);
            this.Controls.Add(this.rightToolbarPanel);
            this.Controls.Add(this.topToolbarPanel);
            this.Controls.Add(this.bottomToolbarPanel);
            this.Controls.Add(this.mainMenu);
            base.MainMenuStrip = this.mainMenu;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MainForm";
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.standardToolbar.ResumeLayout(false);
            this.standardToolbar.PerformLayout();
            this.topToolbarPanel.ResumeLayout(false);
            this.topToolbarPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
