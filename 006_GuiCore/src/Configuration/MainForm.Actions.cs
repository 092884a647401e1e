namespace Configuration
{
    using System;
    using System.Windows.Forms;
    using App.Layout;
    using guicore.controls.panels;
    using interfaces;
    using utils.resources;

    /// <summary>
    /// What GuiCore's own plug-ins (App.Actions) reach in the main window
    /// </summary>
    internal partial class MainForm
    {
        /// <summary>Action of the login command (File menu); GuiCore's built-in plug-in answers it</summary>
        internal const string LoginAction = "file.login";

        /// <summary>
        /// The panel active in the current workspace, null when none
        /// </summary>
        internal ApplicationPanel ActivePanel
        {
            get
            {
                DockingWorkspace workSpace = CurrentWorkSpace;
                return workSpace != null ? workSpace.CurrentForm : null;
            }
        }

        /// <summary>
        /// The status bar of the main window
        /// </summary>
        internal MainStatusBar StatusBar
        {
            get { return this.contextManager; }
        }

        /// <summary>
        /// Shows a text in the status bar for a while (any thread)
        /// </summary>
        internal void ShowStatusText(string text)
        {
            this.contextManager.ShowText(text);
        }

        /// <summary>
        /// The login form is shown when the window is shown first (the start sets it)
        /// </summary>
        internal bool ShowLoginAtStart { get; set; }

        /// <summary>
        /// Fills every menu and toolbar from the plug-ins (each group is asked once)
        /// </summary>
        internal void FillAll()
        {
            foreach (MenuGroup group in new MenuGroup[] { MenuGroup.File, MenuGroup.View, MenuGroup.Tools, MenuGroup.Window,
                MenuGroup.Extras, MenuGroup.Settings, MenuGroup.Help })
            {
                FillMenu(group);
            }
            bool tooltips = this.Settings == null || this.Settings.ShowToolTips;
            foreach (ToolbarGroup group in this.toolbarsByGroup.Keys)
            {
                FillToolbar(group, tooltips);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (ShowLoginAtStart)
            {
                ShowLoginAtStart = false;
                BeginInvoke(new MethodInvoker(delegate { ResourceConverter.DoAction(this, LoginAction, EventArgs.Empty); }));
            }
        }
    }
}
