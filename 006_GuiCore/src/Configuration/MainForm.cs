namespace Configuration
{
    using App.Forms;
    using App.Layout;
    using controls.element;
    using core;
    using Crownwood.DotNetMagic.Common;
    using guicore;
    using guicore.controls.element;
    using guicore.controls.panels;
    using guicore.hotkeys;
    using guicore.interfaces;
    using interfaces;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using utils;
    using utils.resources;
    using utils.settings;

    internal partial class MainForm
    {
        /// <summary>
        /// Action that asks the plug-ins for their menu items
        /// </summary>
        internal const string AskMenuAction = "get_menu";

        /// <summary>
        /// Action that asks the plug-ins for their toolbar buttons
        /// </summary>
        internal const string AskToolbarAction = "get_toolbar";

        private BaseApplication application;

        #region Construction

        /// <summary>
        /// Creates the main window of the application
        /// </summary>
        internal MainForm(BaseApplication app)
        {
            instance = this;
            this.application = app;
            this.menuItemsByGroup = new Dictionary<MenuGroup, ToolStripMenuItem>();
            this.toolbarsByGroup = new Dictionary<ToolbarGroup, MainToolbar>();
            this.childForms = new List<ILocalizable>();
            this.recentNames = new List<string>();
            this.commandNames = new List<string>();
            this.uiInvoker = new DynamicInvoker(1, -1, false);
            InitializeComponent();

            this.menuItemsByGroup[MenuGroup.MainMenu] = this.ViewMenuItem;
            this.menuItemsByGroup[MenuGroup.Layout] = this.WindowMenuItem;
            this.menuItemsByGroup[MenuGroup.File] = this.FileMenuItem;
            this.menuItemsByGroup[MenuGroup.View] = this.ViewMenuItem;
            this.menuItemsByGroup[MenuGroup.Tools] = this.ToolsMenuItem;
            this.menuItemsByGroup[MenuGroup.Window] = this.WindowMenuItem;
            this.menuItemsByGroup[MenuGroup.Help] = this.HelpMenuItem;
            this.menuItemsByGroup[MenuGroup.Extras] = this.ExtrasMenuItem;
            this.menuItemsByGroup[MenuGroup.Settings] = this.SettingsMenuItem;
            this.toolbarsByGroup[ToolbarGroup.MainToolbar] = this.standardToolbar;
            this.toolbarsByGroup[ToolbarGroup.View] = this.viewToolbar;
            this.toolbarsByGroup[ToolbarGroup.Trade] = this.tradeToolbar;
            this.toolbarsByGroup[ToolbarGroup.Chart] = this.chartToolbar;
            this.toolbarsByGroup[ToolbarGroup.Tools] = this.toolsToolbar;
            this.toolbarsByGroup[ToolbarGroup.Navigation] = this.navigationToolbar;
            this.toolbarsByGroup[ToolbarGroup.Drawing] = this.drawingToolbar;
            this.toolbarsByGroup[ToolbarGroup.Script] = this.scriptToolbar;
            this.toolbarsByGroup[ToolbarGroup.Status] = this.statusToolbar;

            this.contextManager = new MainStatusBar(app.ConnectionList, app.MultiDataCache, this);
            this.Controls.Add(this.contextManager);
            this.panelManager.CloseEvent += new EventHandler(panelManager_CloseEvent);
            ToolStripMenuItem closeItem = new ToolStripMenuItem();
            closeItem.Tag = "MainForm.CloseWorkSpace";
            closeItem.Click += new EventHandler(closeButton_Click);
            this.tabMenu.Items.Add(closeItem);
            this.logoPictureBox.Image = (Image)ResourceConverter.GetResource(StringTable.LoadText147());
            this.Icon = (Icon)ResourceConverter.GetResource(StringTable.LoadText076());

            this.formSettings = app.MainSettings as ConfigEntry;
            if (this.formSettings != null)
            {
                ((ISettable)this).Settings = this.formSettings;
            }
            this.CurrentSettings = this.formSettings;
            Application.AddMessageFilter(this);
            Localize(Locale);
        }

        /// <summary>
        /// The main window of the program
        /// </summary>
        internal static MainForm Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The application the main window shows (its settings, connections and caches)
        /// </summary>
        internal BaseApplication ProgramApplication
        {
            get { return this.application; }
        }

        #endregion

        #region IWorkSpace

        public SessionSettings Settings
        {
            get { return this.application.Settings; }
        }

        public string Locale
        {
            get { return Settings.Locale; }
        }

        public string Caption
        {
            get
            {
                string caption = ResourceConverter.GetString(StringTable.LoadText140());
                DockingWorkspace workSpace = CurrentWorkSpace;
                if (workSpace != null)
                {
                    caption += StringTable.LoadText090() + workSpace.TextName;
                }
                return caption;
            }
        }

        Form IWorkSpace.MainForm
        {
            get { return this; }
        }

        Form IWorkSpace.ActiveForm
        {
            get
            {
                DockingWorkspace workSpace = CurrentWorkSpace;
                if (workSpace != null && workSpace.CurrentForm != null)
                {
                    return workSpace.CurrentForm;
                }
                return this;
            }
        }

        public void AddPanel(ILocalizable panel, ApplicationPanelInitFlags initFlags)
        {
            AddPanel(panel, null, initFlags);
        }

        public void AddPanel(ILocalizable panel, string symbol, ApplicationPanelInitFlags initFlags)
        {
            ApplicationPanel appPanel = panel as ApplicationPanel;
            if (appPanel == null)
            {
                return;
            }
            if (symbol != null)
            {
                appPanel.changeSymbol(symbol, false);
            }
            DockingWorkspace workSpace = CurrentWorkSpace;
            if (workSpace == null)
            {
                workSpace = CreateWorkSpace(ResourceConverter.GetString(DockingWorkspace.LayoutKey), null);
            }
            appPanel.Localize(Locale);
            workSpace.AddPanel(appPanel);
            FillMenu(MenuGroup.Layout);
        }

        public Form ShowPanel(string panelId, ApplicationPanelInitFlags initFlags)
        {
            GetPanelArgs args = new GetPanelArgs(panelId, true);
            args.InitFlags = initFlags;
            ResourceConverter.DoAction(this, DockingWorkspace.GetPanelAction, args);
            if (args.Panel != null)
            {
                AddPanel(args.Panel, initFlags);
            }
            return args.Panel;
        }

        public Form GetPanel(string panelId)
        {
            foreach (DockingWorkspace workSpace in WorkSpaces)
            {
                foreach (ApplicationPanel panel in workSpace.Forms)
                {
                    if (panel.ToString() == panelId)
                    {
                        return panel;
                    }
                }
            }
            return null;
        }

        #endregion

        #region ISettable, ILocalizable, ICommandKeyProcessor

        ICloneable ISettable.Settings
        {
            get
            {
                ConfigEntry entry = new ConfigEntry();
                Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
                entry.SetLeft(bounds.Left);
                entry.SetTop(bounds.Top);
                entry.SetWidth(bounds.Width);
                entry.SetHeight(bounds.Height);
                entry.SetWindowState((int)(WindowState == FormWindowState.Minimized ? FormWindowState.Normal : WindowState));
                entry.SetVisualStyle((int)Style);
                entry.SetShowTooltips(this.standardToolbar.ShowItemToolTips ? 1 : 0);
                entry.SetRecentNames(this.recentNames.ToArray());
                DockingWorkspace workSpace = CurrentWorkSpace;
                entry.SetWorkSpaceName(workSpace != null ? workSpace.TextName : null);
                entry.SetCaption(Text);
                entry.SetStatusBar(this.contextManager.Settings);
                return entry;
            }
            set
            {
                ConfigEntry entry = value as ConfigEntry;
                if (entry == null)
                {
                    return;
                }
                if (entry.GetWidth() > 0 && entry.GetHeight() > 0)
                {
                    StartPosition = FormStartPosition.Manual;
                    Bounds = new Rectangle(entry.GetLeft(), entry.GetTop(), entry.GetWidth(), entry.GetHeight());
                }
                WindowState = (FormWindowState)entry.GetWindowState();
                Style = (VisualStyle)entry.GetVisualStyle();
                bool tooltips = entry.GetShowTooltips() != 0;
                foreach (MainToolbar toolbar in this.toolbarsByGroup.Values)
                {
                    toolbar.ShowItemToolTips = tooltips;
                }
                this.recentNames.Clear();
                if (entry.GetRecentNames() != null)
                {
                    this.recentNames.AddRange(entry.GetRecentNames());
                }
                this.contextManager.Settings = entry.GetStatusBar();
            }
        }

        public void Localize(string locale)
        {
            this.FileMenuItem.Text = ResourceConverter.GetString("MainForm.File");
            this.ViewMenuItem.Text = ResourceConverter.GetString("MainForm.View");
            this.ToolsMenuItem.Text = ResourceConverter.GetString("MainForm.Tools");
            this.WindowMenuItem.Text = ResourceConverter.GetString("MainForm.Window");
            this.HelpMenuItem.Text = ResourceConverter.GetString("MainForm.Help");
            this.ExtrasMenuItem.Text = ResourceConverter.GetString("MainForm.Extras");
            this.SettingsMenuItem.Text = ResourceConverter.GetString("MainForm.Settings");
            this.newButton.Text = ResourceConverter.GetString("MainForm.NewWorkSpace");
            this.closeButton.Text = ResourceConverter.GetString("MainForm.CloseWorkSpace");
            foreach (ToolStripMenuItem item in this.menuItemsByGroup.Values)
            {
                GuiCore.LocalizeMenu(item.DropDownItems, locale);
            }
            foreach (MainToolbar toolbar in this.toolbarsByGroup.Values)
            {
                GuiCore.LocalizeMenu(toolbar.Items, locale);
            }
            GuiCore.LocalizeMenu(this.tabMenu.Items, locale);
            this.contextManager.Localize(locale);
            foreach (DockingWorkspace workSpace in WorkSpaces)
            {
                workSpace.Localize(locale);
            }
            foreach (ILocalizable form in this.childForms.ToArray())
            {
                form.Localize(locale);
            }
            HotKeysManager.Instance.Localize(locale);
            Text = Caption;
        }

        /// <summary>
        /// Hot keys: the active panel first, then the commands of the menus
        /// </summary>
        public bool ProcessCommandKey(ref Message msg, Keys keyData)
        {
            ICommandKeyProcessor panel = ((IWorkSpace)this).ActiveForm as ICommandKeyProcessor;
            if (panel != null && panel != this && panel.ProcessCommandKey(ref msg, keyData))
            {
                return true;
            }
            foreach (string commandId in this.commandNames)
            {
                if (HotKeysManager.Instance.GetKeyCodeFor(commandId) == (int)keyData)
                {
                    foreach (ToolStripMenuItem item in this.menuItemsByGroup.Values)
                    {
                        ToolStripMenuItem command = GuiCore.GetMenuCommandById(item.DropDownItems, commandId);
                        if (command != null && command.Enabled)
                        {
                            command.PerformClick();
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion

        #region Window states

        private List<ApplicationPanel> Panels
        {
            get
            {
                List<ApplicationPanel> panels = new List<ApplicationPanel>();
                foreach (DockingWorkspace workSpace in WorkSpaces)
                {
                    panels.AddRange(workSpace.Forms);
                }
                return panels;
            }
        }

        private void HandleMinimize()
        {
            foreach (ApplicationPanel panel in Panels)
            {
                panel.OnBeforeMinimize();
            }
            BeginInvoke(new MethodInvoker(delegate
            {
                foreach (ApplicationPanel panel in Panels)
                {
                    panel.OnAfterMinimize();
                }
            }));
        }

        private void HandleMaximize()
        {
            foreach (ApplicationPanel panel in Panels)
            {
                panel.OnBeforeMaximize();
            }
            BeginInvoke(new MethodInvoker(delegate
            {
                foreach (ApplicationPanel panel in Panels)
                {
                    panel.OnAfterMaximize();
                }
            }));
        }

        private void HandleRestore()
        {
            foreach (ApplicationPanel panel in Panels)
            {
                panel.OnBeforeRestore();
            }
            BeginInvoke(new MethodInvoker(delegate
            {
                foreach (ApplicationPanel panel in Panels)
                {
                    panel.OnAfterRestore();
                }
            }));
        }

        #endregion

        #region Message, menus and toolbars

        private void ShowMessageBox(string message, string caption, MessageBoxIcon icon)
        {
            AdvancedMessageBox.ShowMessage(message, caption, MessageBoxButtons.OK, icon, Style);
        }

        /// <summary>
        /// Fills the menu of the group with the commands the plug-ins give
        /// </summary>
        private void FillMenuGroup(MenuGroup menuGroup)
        {
            if (menuGroup == MenuGroup.NotSet)
            {
                return;
            }
            ToolStripMenuItem menu = GetMenuItem(menuGroup);
            if (menu == null)
            {
                return;
            }
            AskMenuArgs args = new AskMenuArgs(menuGroup);
            ResourceConverter.DoAction(this, AskMenuAction, args);
            if (menuGroup == MenuGroup.MainMenu || menuGroup == MenuGroup.View)
            {
                // both groups share the View menu
                AskMenuArgs other = new AskMenuArgs(menuGroup == MenuGroup.MainMenu ? MenuGroup.View : MenuGroup.MainMenu);
                ResourceConverter.DoAction(this, AskMenuAction, other);
                args.Items.AddRange(other.Items);
            }
            if (menuGroup == MenuGroup.Layout || menuGroup == MenuGroup.Window)
            {
                AskMenuArgs other = new AskMenuArgs(menuGroup == MenuGroup.Layout ? MenuGroup.Window : MenuGroup.Layout);
                ResourceConverter.DoAction(this, AskMenuAction, other);
                args.Items.AddRange(other.Items);
            }
            menu.DropDownItems.Clear();
            menu.DropDownItems.AddRange(CreateMenuItems(args.Items).ToArray());
            if (menu == this.WindowMenuItem)
            {
                AddPanelItems(menu);
            }
            menu.Visible = menu.DropDownItems.Count > 0;
            GuiCore.LocalizeMenu(menu.DropDownItems, Locale);
        }

        private List<ToolStripItem> CreateMenuItems(List<UICommandBase> commands)
        {
            commands.Sort();
            List<ToolStripItem> items = new List<ToolStripItem>();
            foreach (UICommandBase commandBase in commands)
            {
                UICommand command = commandBase as UICommand;
                if (command == null)
                {
                    if (items.Count > 0 && !(items[items.Count - 1] is ToolStripSeparator))
                    {
                        items.Add(new ToolStripSeparator());
                    }
                    continue;
                }
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Tag = command;
                item.Image = CommandImage(command);
                if (command.SubItems.Count > 0)
                {
                    item.DropDownItems.AddRange(CreateMenuItems(command.SubItems).ToArray());
                }
                else
                {
                    item.Click += new EventHandler(CommandItem_Click);
                    int keyCode = HotKeysManager.Instance.GetKeyCodeFor(command.CommandId);
                    if (keyCode > 0)
                    {
                        item.ShortcutKeyDisplayString = HotKeysManager.GetShortcutText((Shortcut)keyCode);
                    }
                }
                if (!this.commandNames.Contains(command.CommandId))
                {
                    this.commandNames.Add(command.CommandId);
                }
                items.Add(item);
            }
            if (items.Count > 0 && items[items.Count - 1] is ToolStripSeparator)
            {
                items.RemoveAt(items.Count - 1);
            }
            return items;
        }

        private static Image CommandImage(UICommand command)
        {
            object resource = command.Resource ?? ResourceConverter.GetResource(command.CommandId);
            Icon icon = resource as Icon;
            return icon != null ? icon.ToBitmap() : resource as Image;
        }

        /// <summary>
        /// A menu item or a toolbar button runs its command
        /// </summary>
        private void CommandItem_Click(object sender, EventArgs e)
        {
            UICommand command = ((ToolStripItem)sender).Tag as UICommand;
            if (command != null)
            {
                if (command.Plugin == null || !command.Plugin.DoAction(this, command.CommandId, command.Args ?? EventArgs.Empty).Processed)
                {
                    GuiCore.DoAction(this, command.CommandId, command.Args);
                }
            }
        }

        /// <summary>
        /// The open panels of the current workspace, to bring one to the front
        /// </summary>
        private void AddPanelItems(ToolStripMenuItem menu)
        {
            DockingWorkspace workSpace = CurrentWorkSpace;
            if (workSpace == null || workSpace.Forms.Count == 0)
            {
                return;
            }
            if (menu.DropDownItems.Count > 0)
            {
                menu.DropDownItems.Add(new ToolStripSeparator());
            }
            foreach (ApplicationPanel panel in workSpace.Forms)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(panel.MenuName);
                item.Image = panel.Icon != null ? panel.Icon.ToBitmap() : null;
                item.Checked = panel == workSpace.CurrentForm;
                item.Tag = panel;
                item.Click += new EventHandler(PanelItem_Click);
                menu.DropDownItems.Add(item);
            }
        }

        private void PanelItem_Click(object sender, EventArgs e)
        {
            ApplicationPanel panel = (ApplicationPanel)((ToolStripItem)sender).Tag;
            if (panel.WindowState == FormWindowState.Minimized)
            {
                panel.WindowState = FormWindowState.Normal;
            }
            panel.Show();
            panel.BringToFront();
            panel.Activate();
        }

        /// <summary>
        /// Fills the toolbar of the group with the buttons the plug-ins give
        /// </summary>
        private void FillToolbarGroup(ToolbarGroup toolbarGroup, bool showTooltips)
        {
            MainToolbar toolbar;
            if (!this.toolbarsByGroup.TryGetValue(toolbarGroup, out toolbar))
            {
                return;
            }
            AskToolBarArgs args = new AskToolBarArgs(toolbarGroup);
            ResourceConverter.DoAction(this, AskToolbarAction, args);
            args.Items.Sort();
            for (int i = toolbar.Items.Count - 1; i >= 0; i--)
            {
                if (toolbar.Items[i].Tag is UICommand || toolbar.Items[i] is ToolStripSeparator)
                {
                    toolbar.Items.RemoveAt(i);
                }
            }
            foreach (UICommandBase commandBase in args.Items)
            {
                UICommand command = commandBase as UICommand;
                if (command == null)
                {
                    toolbar.Items.Add(new ToolStripSeparator());
                    continue;
                }
                ToolStripButton button = new ToolStripButton();
                button.Tag = command;
                button.Image = CommandImage(command);
                button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText; // the art is lost: the pictures are blank
                button.Text = command.Plugin != null ? command.Plugin.GetString(command.LocaleId, Locale) : ResourceConverter.GetString(command.LocaleId);
                button.Click += new EventHandler(CommandItem_Click);
                toolbar.Items.Add(button);
            }
            toolbar.ShowItemToolTips = showTooltips;
            GuiCore.LocalizeMenu(toolbar.Items, Locale);
            toolbar.Size = toolbar.GetPreferredSize(Size.Empty); // Mono's ToolStripPanel does not grow a strip for items added later
            toolbar.Visible = toolbar.Items.Count > 0;
        }

        /// <summary>
        /// Before a menu opens, its commands ask whether they are enabled
        /// </summary>
        private void MenuItem_DropDownOpening(object sender, EventArgs e)
        {
            UpdateEnabled(((ToolStripMenuItem)sender).DropDownItems);
        }

        private void UpdateEnabled(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                UICommand command = item.Tag as UICommand;
                if (command != null)
                {
                    BoolState state = command.Plugin != null ? command.Plugin.GetEnabled(command.CommandId) : ResourceConverter.GetEnabled(command.CommandId);
                    if (state != BoolState.Undefined)
                    {
                        item.Enabled = state == BoolState.True;
                    }
                }
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem != null && menuItem.DropDownItems.Count > 0)
                {
                    UpdateEnabled(menuItem.DropDownItems);
                }
            }
        }

        /// <summary>
        /// The context menu of the toolbars: shows or hides each toolbar and the status bar
        /// </summary>
        private void contextMenu_Opening(object sender, CancelEventArgs e)
        {
            this.contextMenu.Items.Clear();
            foreach (MainToolbar toolbar in this.toolbarsByGroup.Values)
            {
                if (toolbar.Items.Count == 0)
                {
                    continue;
                }
                ToolStripMenuItem item = new ToolStripMenuItem(ResourceConverter.GetString("MainForm." + toolbar.Name));
                item.Checked = toolbar.Visible;
                item.Tag = toolbar;
                item.Click += new EventHandler(ToolbarItem_Click);
                this.contextMenu.Items.Add(item);
            }
            ToolStripMenuItem statusItem = new ToolStripMenuItem(ResourceConverter.GetString("MainForm.StatusBar"));
            statusItem.Checked = this.contextManager.Visible;
            statusItem.Tag = this.contextManager;
            statusItem.Click += new EventHandler(ToolbarItem_Click);
            this.contextMenu.Items.Add(statusItem);
        }

        private void ToolbarItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            Control control = (Control)item.Tag;
            control.Visible = !control.Visible;
            item.Checked = control.Visible;
        }

        #endregion

        #region Workspaces

        /// <summary>
        /// The workspaces, one per tab
        /// </summary>
        internal List<DockingWorkspace> WorkSpaces
        {
            get
            {
                List<DockingWorkspace> list = new List<DockingWorkspace>();
                foreach (System.Windows.Forms.TabPage page in this.panelManager.TabPages)
                {
                    DockingWorkspace workSpace = page.Tag as DockingWorkspace;
                    if (workSpace != null)
                    {
                        list.Add(workSpace);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// The workspace of the selected tab
        /// </summary>
        internal DockingWorkspace CurrentWorkSpace
        {
            get
            {
                System.Windows.Forms.TabPage page = this.panelManager.SelectedTab;
                return page != null ? page.Tag as DockingWorkspace : null;
            }
        }

        /// <summary>
        /// A new tab with an empty workspace
        /// </summary>
        internal DockingWorkspace CreateWorkSpace(string name, string path)
        {
            Crownwood.DotNetMagic.Controls.TabPage page = new Crownwood.DotNetMagic.Controls.TabPage(name);
            ContainerControl host = new ContainerControl();
            host.Dock = DockStyle.Fill;
            page.Controls.Add(host);
            DockingWorkspace workSpace = new DockingWorkspace(host, this, Settings, Style, name, path);
            page.Tag = workSpace;
            this.isUpdating = true;
            this.panelManager.TabPages.Add(page);
            this.workSpaceComboBox.Items.Add(workSpace);
            this.isUpdating = false;
            this.panelManager.SelectedTab = page;
            UpdateWorkSpaceControls();
            return workSpace;
        }

        /// <summary>
        /// Closes the workspace of a tab with its panels
        /// </summary>
        internal void CloseWorkSpace(DockingWorkspace workSpace)
        {
            foreach (System.Windows.Forms.TabPage page in this.panelManager.TabPages)
            {
                if (page.Tag == workSpace)
                {
                    this.isUpdating = true;
                    this.workSpaceComboBox.Items.Remove(workSpace);
                    this.panelManager.TabPages.Remove(page);
                    this.isUpdating = false;
                    workSpace.Unload();
                    page.Dispose();
                    break;
                }
            }
            UpdateWorkSpaceControls();
        }

        private void UpdateWorkSpaceControls()
        {
            this.isUpdating = true;
            this.workSpaceComboBox.SelectedItem = CurrentWorkSpace;
            this.isUpdating = false;
            this.closeButton.Enabled = this.panelManager.TabPages.Count > 0;
            this.logoPictureBox.Visible = this.panelManager.TabPages.Count == 0;
            this.panelManager.Visible = this.panelManager.TabPages.Count > 0;
            Text = Caption;
            FillMenu(MenuGroup.Layout);
        }

        /// <summary>
        /// The workspaces as one node: a child node per workspace, the selected one enabled
        /// </summary>
        internal SettingNode SaveWorkSpaces()
        {
            List<ICloneable> children = new List<ICloneable>();
            DockingWorkspace current = CurrentWorkSpace;
            foreach (DockingWorkspace workSpace in WorkSpaces)
            {
                SettingNode node = (SettingNode)workSpace.Settings;
                node.Enabled = workSpace == current;
                children.Add(node);
            }
            foreach (MainToolbar toolbar in this.toolbarsByGroup.Values)
            {
                LayoutSettings layout = new LayoutSettings();
                layout.SetAlignment(Array.IndexOf(new string[] { MainToolbar.ToolbarKeyOne, MainToolbar.ToolbarKeyTwo, MainToolbar.ToolbarKeyThree, MainToolbar.ToolbarKeyFour }, (string)toolbar.Parent.Tag));
                layout.SetTop(toolbar.Top);
                layout.SetLeft(toolbar.Left);
                layout.SetFlags(toolbar.Visible ? 1 : 0);
                layout.SetButtons(new SettingsSnapshot[0]);
                SettingNode toolbarNode = new SettingNode(toolbar.Name, layout, null);
                toolbarNode.Enabled = false;
                children.Add(toolbarNode);
            }
            SettingNode root = new SettingNode(DockingWorkspace.LayoutKey, null, children.ToArray());
            root.Index = DockingWorkspace.DefaultVersion;
            return root;
        }

        /// <summary>
        /// Opens the workspaces of the node, after asking whether to keep the open ones
        /// </summary>
        private void OpenWorkSpace(SettingNode node, bool ask)
        {
            if (ask && this.panelManager.TabPages.Count > 0)
            {
                DialogResult result = AdvancedMessageBox.ShowMessage(ResourceConverter.GetString("MainForm.SaveWorkSpaceQuestion"), Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, Style);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                if (result == DialogResult.Yes)
                {
                    SaveLayout();
                }
            }
            foreach (DockingWorkspace workSpace in WorkSpaces)
            {
                CloseWorkSpace(workSpace);
            }
            DockingWorkspace selected = null;
            if (node.Children != null)
            {
                string[] panelKeys = new string[] { MainToolbar.ToolbarKeyOne, MainToolbar.ToolbarKeyTwo, MainToolbar.ToolbarKeyThree, MainToolbar.ToolbarKeyFour };
                ToolStripPanel[] toolbarPanels = new ToolStripPanel[] { this.topToolbarPanel, this.leftToolbarPanel, this.bottomToolbarPanel, this.rightToolbarPanel };
                foreach (ICloneable child in node.Children)
                {
                    SettingNode childNode = child as SettingNode;
                    if (childNode == null)
                    {
                        continue;
                    }
                    LayoutSettings layout = childNode.Value as LayoutSettings;
                    if (layout != null)
                    {
                        MainToolbar toolbar = this.toolbarsByGroup.Values.Count > 0 ? FindToolbar(childNode.Name) : null;
                        if (toolbar != null && layout.GetAlignment() >= 0 && layout.GetAlignment() < toolbarPanels.Length)
                        {
                            toolbarPanels[layout.GetAlignment()].Join(toolbar, layout.GetLeft(), layout.GetTop());
                            toolbar.Visible = layout.GetFlags() != 0 && toolbar.Items.Count > 0;
                        }
                        continue;
                    }
                    DockingWorkspace workSpace = CreateWorkSpace(childNode.Name, null);
                    workSpace.Settings = childNode;
                    if (childNode.Enabled)
                    {
                        selected = workSpace;
                    }
                }
            }
            if (selected != null)
            {
                foreach (System.Windows.Forms.TabPage page in this.panelManager.TabPages)
                {
                    if (page.Tag == selected)
                    {
                        this.panelManager.SelectedTab = page;
                    }
                }
            }
            UpdateWorkSpaceControls();
        }

        private MainToolbar FindToolbar(string name)
        {
            foreach (MainToolbar toolbar in this.toolbarsByGroup.Values)
            {
                if (toolbar.Name == name)
                {
                    return toolbar;
                }
            }
            return null;
        }

        /// <summary>
        /// Layout.xml: in the workspace folder of the settings, or the program folder
        /// </summary>
        internal string LayoutFile
        {
            get
            {
                string folder = Settings.WorkSpaceSaveDirectory;
                if (string.IsNullOrEmpty(folder))
                {
                    folder = AppDomain.CurrentDomain.BaseDirectory;
                }
                return Path.Combine(folder, DockingWorkspace.ConfigKey);
            }
        }

        /// <summary>
        /// Writes the workspaces to the layout file
        /// </summary>
        internal void SaveLayout()
        {
            SettingNode node = SaveWorkSpaces();
            using (FileStream stream = new FileStream(LayoutFile, FileMode.Create, FileAccess.Write))
            {
                new Serializer().Serialize(stream, node, ConfigFormat.Xml);
            }
        }

        /// <summary>
        /// Reads the workspace the settings name: the previous one (Layout.xml), a given file, or none
        /// </summary>
        internal void LoadLayout()
        {
            string file = null;
            if (Settings.LoadWorkSpaceMode == LoadWorkspaceMode.Previous)
            {
                file = LayoutFile;
            }
            else if (Settings.LoadWorkSpaceMode == LoadWorkspaceMode.Specific)
            {
                file = Settings.SpecificWorkspace;
            }
            SettingNode node = null;
            if (file != null && File.Exists(file))
            {
                try
                {
                    using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                        node = new Serializer().Deserialize(stream, typeof(SettingNode)) as SettingNode;
                    }
                }
                catch (Exception exc)
                {
                    System.Diagnostics.Trace.WriteLine(exc.Message, file);
                }
            }
            if (node != null && node.Index == DockingWorkspace.DefaultVersion)
            {
                OpenWorkSpace(node, false);
            }
            if (this.panelManager.TabPages.Count == 0)
            {
                CreateWorkSpace(ResourceConverter.GetString(DockingWorkspace.LayoutKey), null);
            }
        }

        private void panelManager_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.isUpdating)
            {
                UpdateWorkSpaceControls();
            }
        }

        private void panelManager_CloseEvent(object sender, EventArgs e)
        {
            System.Windows.Forms.TabPage page = sender as System.Windows.Forms.TabPage;
            if (page != null && page.Tag is DockingWorkspace)
            {
                CloseWorkSpace((DockingWorkspace)page.Tag);
            }
        }

        private void workSpaceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.isUpdating)
            {
                return;
            }
            foreach (System.Windows.Forms.TabPage page in this.panelManager.TabPages)
            {
                if (page.Tag == this.workSpaceComboBox.SelectedItem)
                {
                    this.panelManager.SelectedTab = page;
                }
            }
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            CreateWorkSpace(ResourceConverter.GetString(DockingWorkspace.LayoutKey) + StringTable.LoadText110() + (this.panelManager.TabPages.Count + 1), null);
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            DockingWorkspace workSpace = CurrentWorkSpace;
            if (workSpace != null)
            {
                CloseWorkSpace(workSpace);
            }
        }

        #endregion

        #region Form

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
            {
                FillAll();
                LoadLayout();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel)
            {
                this.isClosing = true;
                this.CurrentSettings = ((ISettable)this).Settings;
                try
                {
                    SaveLayout();
                }
                catch (Exception exc)
                {
                    System.Diagnostics.Trace.WriteLine(exc.Message, LayoutFile);
                }
                foreach (DockingWorkspace workSpace in WorkSpaces)
                {
                    workSpace.Unload();
                }
            }
        }

        #endregion
    }
}
