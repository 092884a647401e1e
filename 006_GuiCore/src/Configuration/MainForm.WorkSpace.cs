/*
 * Handles the main window's workspace duties. It registers child and tip forms so they take the
 * window's style and become owned, and it looks up menu items and toolbars by group. It routes
 * calls through one DynamicInvoker and tracks mouse-button and resize state. The invoker serves
 * ShowMessage and IWorkSpace.Invoke and is disposed in OnClosed, so both calls belong to the
 * form's open lifetime. Key presses go to ProcessCommandKey before the default WinForms handling.
 * Nested strip classes take focus on mouse activation, and two comparers order toolbars by
 * position.
 */
namespace Configuration
{
    using App.Forms;
    using App.Layout;
    using controls.element;
    using interfaces;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using utils;
    using utils.settings;

    internal partial class MainForm : StyledForm, IMessageFilter, ILocalizable, IWorkSpace, ISettable, ICommandKeyProcessor
    {
        /// <summary>
        /// These match the Win32 values of WM_SYSCOMMAND, SC_MINIMIZE, SC_MAXIMIZE, SC_RESTORE,
        /// WM_NCLBUTTONDBLCLK and HTCAPTION.
        /// </summary>
        private const int SysCommand = 274;
        private const int MinimizeCommand = 61472;
        private const int MaximizeCommand = 61488;
        private const int RestoreCommand = 61728;
        private const int NcLeftButtonDoubleClick = 163;
        private const int CaptionHitTest = 2;
        private ToolStripPanel topToolbarPanel;
        private ToolStripPanel leftToolbarPanel;
        private ToolStripPanel bottomToolbarPanel;
        private MenuStrip mainMenu;
        private ToolStripMenuItem FileMenuItem;
        private ToolStripMenuItem ViewMenuItem;
        private ToolStripMenuItem ToolsMenuItem;
        private ToolStripMenuItem WindowMenuItem;
        private ToolStripMenuItem HelpMenuItem;
        private ToolStripMenuItem ExtrasMenuItem;
        private ToolStripMenuItem SettingsMenuItem;
        private MainToolbar standardToolbar;
        private MainToolbar viewToolbar;
        private MainToolbar tradeToolbar;
        private MainToolbar chartToolbar;
        private MainToolbar toolsToolbar;
        private MainToolbar navigationToolbar;
        private MainToolbar drawingToolbar;
        private MainToolbar scriptToolbar;
        private MainToolbar statusToolbar;
        private MultyClickContextMenuStrip contextMenu;
        private IContainer components;
        private PictureBox logoPictureBox;
        private DoubleClickTabControl panelManager;
        private ToolStripPanel rightToolbarPanel;
        private ContextMenuStrip notifyMenu;
        private MainStatusBar contextManager;
        private static MainForm instance;
        private DynamicInvoker uiInvoker;
        private int lastX;
        private int lastY;
        private int startX;
        private int startY;
        private int gap;
        private bool isResizing;
        private bool isClosing;
        private int activeCount;
        private List<string> recentNames;
        private ConfigEntry formSettings;
        /// <summary>
        /// These lookup tables back GetMenuItem and GetToobar; a group with no entry yields null
        /// there.
        /// </summary>
        private Dictionary<MenuGroup, ToolStripMenuItem> menuItemsByGroup;
        private Dictionary<ToolbarGroup, MainToolbar> toolbarsByGroup;
        private List<string> commandNames;
        private ToolStripComboBox workSpaceComboBox;
        private ToolStripButton newButton;
        private ToolStripButton closeButton;
        private ContextMenuStrip tabMenu;
        private bool isUpdating;
        private bool isActive;
        private bool isMouseDown;
        private bool isFormLocked;
        /// <summary>
        /// Holds the forms registered through AddForm; Contains checks keep each entry unique.
        /// </summary>
        private List<ILocalizable> childForms;

        /// <summary>
        /// The object array must follow ShowMessageHandler's parameter order: message, caption,
        /// icon.
        /// </summary>
        public void ShowMessage(string message, string caption, MessageBoxIcon icon)
        {
            this.uiInvoker.Invoke(new ShowMessageHandler(this.ShowMessageBox), new object[] { message, caption, icon });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clears any cancel flag the args arrive with before the base call raises Closing, so only
        /// Closing subscribers can still stop the close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = false;
            base.OnClosing(e);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
        }

        /// <summary>
        /// Removing the form from the application's message filters stops PreFilterMessage calls
        /// once the window is closed. Both steps run before the base call raises Closed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            this.uiInvoker.Dispose();
            Application.RemoveMessageFilter(this);
            base.OnClosed(e);
        }

        protected override void OnResizeBegin(EventArgs e)
        {
            this.isResizing = true;
            base.OnResizeBegin(e);
        }

        /// <summary>
        /// The flag is cleared after the base call, so ResizeEnd subscribers still see isResizing
        /// as true.
        /// </summary>
        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            this.isResizing = false;
        }

        /// <summary>
        /// Checking ContainsKey first means an unknown group returns null instead of throwing
        /// KeyNotFoundException.
        /// </summary>
        public ToolStripMenuItem GetMenuItem(MenuGroup menuGroup)
        {
            if (!this.menuItemsByGroup.ContainsKey(menuGroup))
            {
                return null;
            }
            return this.menuItemsByGroup[menuGroup];
        }

        public ToolStrip GetToobar(ToolbarGroup toolBarGroup)
        {
            if (!this.toolbarsByGroup.ContainsKey(toolBarGroup))
            {
                return null;
            }
            return this.toolbarsByGroup[toolBarGroup];
        }

        /// <summary>
        /// Sees messages from the application's queue. 0xA1 (WM_NCLBUTTONDOWN) and 0x201
        /// (WM_LBUTTONDOWN) set isMouseDown, and 0x202 (WM_LBUTTONUP) clears it. It returns false
        /// in every case, so no message is swallowed.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if ((m.Msg == 0xa1) || (m.Msg == 0x201))
            {
                this.isMouseDown = true;
                return false;
            }
            if (m.Msg == 0x202)
            {
                this.isMouseDown = false;
            }
            return false;
        }

        public override Crownwood.DotNetMagic.Common.VisualStyle Style =>
            base.Style;

        /// <summary>
        /// A form already in the list is ignored. A new one takes this window's visual style if it
        /// is a styled form. A Form also becomes owned, so WinForms keeps it above this window and
        /// minimizes and closes it along with it.
        /// </summary>
        public void AddForm(ILocalizable control)
        {
            if (!this.childForms.Contains(control))
            {
                this.childForms.Add(control);
                if (control is Crownwood.DotNetMagic.Forms.IStyledForm)
                {
                    ((Crownwood.DotNetMagic.Forms.IStyledForm) control).Style = base.Style;
                }
                if (control is Form)
                {
                    base.AddOwnedForm((Form) control);
                }
            }
        }

        /// <summary>
        /// Unregistered controls are ignored. Removal drops ownership but leaves the style that
        /// AddForm gave.
        /// </summary>
        public void RemoveForm(ILocalizable control)
        {
            if (this.childForms.Contains(control))
            {
                this.childForms.Remove(control);
                if (control is Form)
                {
                    base.RemoveOwnedForm((Form) control);
                }
            }
        }

        public Form AsForm =>
            this;

        void IWorkSpace.Invoke(Delegate method, object[] args)
        {
            this.uiInvoker.Invoke(method, args);
        }

        /// <summary>
        /// Only a ConfigEntry passes; null or any other ICloneable returns false.
        /// </summary>
        public bool CheckSettings(ICloneable settings) => 
            (settings is ConfigEntry);

        public ICloneable CurrentSettings { get; set; }

        public void FillMenu(MenuGroup menuGroup)
        {
            this.FillMenuGroup(menuGroup);
        }

        public void FillToolbar(ToolbarGroup toolBarGroup, bool showTooltips)
        {
            this.FillToolbarGroup(toolBarGroup, showTooltips);
        }

        /// <summary>
        /// Any workspace that is not a SettingNode, null included, is silently ignored.
        /// </summary>
        public void LoadWorkSpace(ICloneable ws, bool ask)
        {
            SettingNode node = ws as SettingNode;
            if (node != null)
            {
                this.OpenWorkSpace(node, ask);
            }
        }

        /// <summary>
        /// Registers the form first, then places it 15 px in from the chosen side and 25 px (0x19)
        /// above this window's bottom edge. For example, with this window at Left 100, Top 50 and
        /// Height 600 and a tip 80 high, leftBottom gives (115, 545). Any other corner keeps the
        /// tip's location, and a non-Form is only registered.
        /// </summary>
        public void AddTipForm(ILocalizable form, WorkSpaceCorner wsCorner)
        {
            this.AddForm(form);
            Form form2 = form as Form;
            if (form2 != null)
            {
                if (wsCorner == WorkSpaceCorner.leftBottom)
                {
                    form2.Location = new Point(base.Left + 15, ((base.Top + base.Height) - 0x19) - form2.Height);
                }
                else if (wsCorner == WorkSpaceCorner.right_bottom)
                {
                    form2.Location = new Point(((base.Left + base.Width) - form2.Width) - 15, ((base.Top + base.Height) - 0x19) - form2.Height);
                }
            }
        }

        /// <summary>
        /// Because of the short-circuit, the base handling runs only when ProcessCommandKey returns
        /// false.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return this.ProcessCommandKey(ref msg, keyData) || base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// A toolbar that remembers its parent panel's Tag as a string and takes focus on mouse
        /// activation.
        /// </summary>
        private class MainToolbar : ToolStrip
        {
            private bool isDragging;
            private string parentTag;
            internal static readonly string ToolbarKeyOne = StringTable.DecodeText12486Len6();
            internal static readonly string ToolbarKeyTwo = StringTable.eac();
            internal static readonly string ToolbarKeyThree = StringTable.ead();
            internal static readonly string ToolbarKeyFour = StringTable.eae();

            /// <summary>
            /// A null parent keeps the previous tag; a Tag that is not a string makes the cast
            /// throw.
            /// </summary>
            protected override void OnParentChanged(EventArgs e)
            {
                base.OnParentChanged(e);
                if (this.Parent != null)
                {
                    this.parentTag = (string) this.Parent.Tag;
                }
            }

            /// <summary>
            /// 0x21 is WM_MOUSEACTIVATE. Focusing before default handling lets a click on the strip
            /// take focus even while another control holds it.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                if (m.Msg == 0x21)
                {
                    base.Focus();
                }
                base.WndProc(ref m);
            }
        }

        private class MainMenuStrip : MenuStrip
        {
            protected override void WndProc(ref Message m)
            {
                if (m.Msg == 0x21)
                {
                    base.Focus();
                }
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Orders toolbars bottom row first (larger Y earlier) and, within a row, right to left
        /// (larger X earlier). For example, (X 0, Y 25) sorts before (X 200, Y 0), and (X 200, Y 0)
        /// sorts before (X 0, Y 0).
        /// </summary>
        private class ToolbarPositionComparer : Comparer<MainForm.MainToolbar>
        {
            public override int Compare(MainForm.MainToolbar x, MainForm.MainToolbar y)
            {
                if (x.Location.Y < y.Location.Y)
                {
                    return 1;
                }
                if (x.Location.Y != y.Location.Y)
                {
                    return -1;
                }
                if (x.Location.X > y.Location.X)
                {
                    return -1;
                }
                if (x.Location.X < y.Location.X)
                {
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Orders toolbars by ascending Y alone. Toolbars on the same row compare as equal, so
        /// their relative order depends on the sort that uses this comparer.
        /// </summary>
        private class ToolbarVerticalComparer : Comparer<MainForm.MainToolbar>
        {
            public override int Compare(MainForm.MainToolbar x, MainForm.MainToolbar y) => 
                (x.Location.Y - y.Location.Y);
        }

        /// <summary>
        /// ShowMessage passes this signature to the invoker; it must match ShowMessageBox.
        /// </summary>
        private delegate void ShowMessageHandler(string message, string caption, MessageBoxIcon icon);

        private delegate void TransactReportHandler(core.data.Report transactReport);

        private delegate void DataCacheHandler(core.data.BaseDataCache dataCache);
    }
}
