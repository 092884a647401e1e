/*
 * Builds a panel form that hosts one replaceable layout control, a title tool strip and a context
 * menu, and connects them to a data-cache control point. The constructor builds the menu, lets a
 * subclass create its main control, adds the title strip and subscribes to cache load and remove
 * events. The first handle creation runs Populate, which passes each existing cache through
 * OnLoadCache; later loads arrive through the control point's event. Menu handlers, hotkeys and
 * settings mostly forward to the ILayoutPanel and do nothing while no layout control is set.
 * PanelState decides the window styles, the painted border and whether command keys are handled
 * here. A search dialog and an export form are kept in static fields, so all panels share one of
 * each and track which panel currently owns it.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Common;
using guicore.controls.element;
using controls.settings;
using core;
using core.data;
using core.interfaces;
using interfaces;
using App.Forms;
using App.Layout;
using App.Panels;
using Configuration;
using utils;
using utils.win32;
using utils.resources;
using utils.settings;
using guicore.interfaces;
using PanelSettings = App.Panels.PanelSettings;

namespace guicore.controls.panels
{
	public partial class ApplicationPanel: Form, global::interfaces.ILocalizable, ISettable, IStyledForm, global::controls.element.ICommandKeyProcessor
{
        /// <summary>
        /// Raw Win32 style access. The caption helpers below read and write through it, then nudge
        /// Height so the form resizes with the new style bits.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint="SetWindowLong")]
        public static extern int SetWindowLong(
            IntPtr hWnd,
            int nIndex,
            int dwNewLong); 

        [DllImport("USER32.DLL", EntryPoint="GetWindowLong")]
        public static extern int GetWindowLong(
         IntPtr hWnd,
         int nIndex); 



        /// <summary>
        /// Only one search dialog exists for all panels. pnl holds the panel that last opened it
        /// and receives its search requests; both fields are cleared when the dialog closes.
        /// </summary>
        private static SearchDialog fnd;
        private static ApplicationPanel pnl;
        /// <summary>
        /// Only one export form exists for all panels. atxt holds the panel that last opened it, so
        /// only that panel closes the form when it is itself closed.
        /// </summary>
        private static ExcelExportForm ftxt;
        private static ApplicationPanel atxt;
        /// <summary>
        /// Non-client paint message number. WndProc keeps it away from the base handler under one
        /// visual style, and DrawBorder answers it.
        /// </summary>
        private static int WM_NCPAINT = 0x85;
        private static int defaultHeaderHeight = 20;
        private static int thinHeaderHeight = 15;
        protected int WS_CAPTION = 0xC00000;
        protected int GWL_STYLE = -16;
        


        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set from the constructor argument. It gates the FirstLoad property, so only panels
        /// created as new get an automatic size on their first cache load.
        /// </summary>
        private bool newCreatedPanel;
        private Color activeCaptionColor = Color.FromArgb(183, 206, 255);
        /// <summary>
        /// The one hosted content control. LayoutPanel exposes it through the ILayoutPanel
        /// interface and returns null when the control does not implement that interface.
        /// </summary>
        private Control layoutControl;
        private bool isRenamed;
        /// <summary>
        /// Display caption. It starts as the resource string for the type name and is replaced from
        /// saved settings only when the panel was renamed.
        /// </summary>
        private string visName = "";
        private VisualStyle style = (VisualStyle)2;
        protected TitleToolStrip titleToolStrip;
        private bool thinHeader;
        /// <summary>
        /// True until the window handle is first created. OnHandleCreated clears it and runs
        /// Populate once, and OnSizeChanged skips redraws while it is still true.
        /// </summary>
        private bool firstLoad = true;
        /// <summary>
        /// Window state recorded on every resize, before the base handler runs. The
        /// maximise/restore hotkey compares it with the current state.
        /// </summary>
        private FormWindowState prevWindowState;
        /// <summary>
        /// Starts at -1, so the first Interlocked increment inside FirstLoad returns 0. That first
        /// call is the only one that can report true.
        /// </summary>
        private int loadEventCount = -1;
        private IDataCacheAccessControl controlPoint;
        /// <summary>
        /// Items from CreateNewMenu, refilled every time CreateMenu rebuilds the context menu.
        /// </summary>
        protected List<ToolStripMenuItem> FNewMenuItems = new List<ToolStripMenuItem>();

        private ContextMenuStrip mainContextStrip;
        /// <summary>
        /// Docking content this panel belongs to, plus its id, state and the floating location and
        /// size copied from it when DockContent is set.
        /// </summary>
        private Content dockableContent;
        private string dockableId;
        private State dockableState;
        private Point dockableFormPosition = new Point(0,0);
        private Size dockableFormSize = new Size(0,0);

        /// <summary>
        /// Link group code. The default comes from the string table, and restoring settings with no
        /// saved code falls back to the same value.
        /// </summary>
        private string linkCode = StringTable.LoadText337();
        protected string FSymbol = "";

        private PanelStateChangeHandler onPanelStateChanged;
        private PanelState panelState;
        private bool fixedDialog;
        private bool fixedSize = false, fixedWorkSpace = false;
        /// <summary>
        /// Docking workspace used for symbol linking. The LinkingManagerHost setter moves the
        /// workspace-unload subscription from the old host to the new one.
        /// </summary>
        private DockingWorkspace linkingManagerHost;

        public virtual bool NewCreatedPanel
        {
            get { return newCreatedPanel; }
        }

        protected CreateParams BaseCreateParams
        {
            get { return base.CreateParams; }
        }

        /// <summary>
        /// Window styles depend on PanelState at the moment the handle is created. Every state
        /// except FloatingDialog strips the bits 0x0C00000 (the same value as WS_CAPTION) and
        /// 0x0400000 and replaces the extended style. FloatingDialog keeps the base style and uses
        /// a different extended style.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams p = base.CreateParams;
                
                if (PanelState != core.PanelState.FloatingDialog)
                {
                    p.Style &= ~(0x0c00000 | 0x0400000);
                    p.ExStyle = 0x00000080;
                }
                else
                {
                    p.ExStyle = 0x00040000;
                }
                return p;
            }
        }

        /// <summary>
        /// Forces a relayout without changing the final size. MaximumSize is briefly capped at the
        /// current width and height + 1, the height is bumped up and back down, then the old
        /// maximum and size are restored. For a 300x200 panel the cap is 300x201 while the height
        /// goes to 201 and back to 200.
        /// </summary>
        internal void RefreshSizeLayout()
        {
            Size s = Size;
            Size max = this.MaximumSize;
            this.MaximumSize = new Size(Size.Width, Size.Height + 1);
            this.Height = this.Height + 1;
            this.Height = this.Height - 1;
            this.MaximumSize = max;
            Size = s;

        }

        protected override void OnResize(EventArgs e)
        {
            prevWindowState = WindowState;
            base.OnResize(e);
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            UpdateStyles();
        }

        /// <summary>
        /// Redraws through UpdateStyles on every size change after the first handle creation.
        /// FormSize also reaches this by calling OnSizeChanged directly.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (!firstLoad)
            {
                UpdateStyles();
            }
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Empty hooks for subclasses to override around minimise, maximise and restore. No code
        /// shown here calls them.
        /// </summary>
        public virtual void OnBeforeMinimize() { }

        public virtual void OnAfterMinimize() { }

        public virtual void OnBeforeMaximize() { }

        public virtual void OnAfterMaximize() { }

        public virtual void OnBeforeRestore() { }

        public virtual void OnAfterRestore() { }

        /// <summary>
        /// The value read at index -20 is discarded and that slot is overwritten with 0x40.
        /// WS_CAPTION is then OR-ed into the normal style, and the height is bumped up and down to
        /// make the window resize with the new style.
        /// </summary>
        internal void ApplyCaptionStyle()
        {
            GetWindowLong(this.Handle, -20);
            SetWindowLong(this.Handle, -20, 0x00000040);

            int l = GetWindowLong(this.Handle, GWL_STYLE);
            SetWindowLong(this.Handle, GWL_STYLE, l | WS_CAPTION);

            Height = Height + 1;
            Height = Height - 1;

        }

        /// <summary>
        /// Clears only the WS_CAPTION bits and keeps the rest of the style. The height bump
        /// afterwards resizes the window so the frame without a caption is applied.
        /// </summary>
        internal void RemoveCaption()
        {
            int l = GetWindowLong(this.Handle, GWL_STYLE);
            SetWindowLong(this.Handle, GWL_STYLE, l & ~ WS_CAPTION);

            Height = Height + 1;
            Height = Height - 1;

        }

        /// <summary>
        /// Overwrites the slot at index -20 with 0x80 and removes WS_CAPTION. The height is then
        /// bumped down and back up to force a resize.
        /// </summary>
        internal void ApplyToolWindowStyle()
        {

            GetWindowLong(this.Handle, -20);
            SetWindowLong(this.Handle, -20, 0x00000080);

            int l = GetWindowLong(this.Handle, GWL_STYLE);
            SetWindowLong(this.Handle, GWL_STYLE, l & ~WS_CAPTION);


            Height = Height - 1;
            Height = Height + 1;

        }

        /// <summary>
        /// Selection and item lists come from the layout panel and are null while no ILayoutPanel
        /// is hosted. Callers such as OnNewMenuOpen must check for null.
        /// </summary>
        public virtual ITableItem SelectedItem
        {
            get { return (LayoutPanel != null) ? LayoutPanel.SelectedItem : null; }
        }

        public virtual List<ITableItem> SelectedItems
        {
            get { return (LayoutPanel != null) ? LayoutPanel.SelectedItems : null; }
        }

        public virtual List<ITableItem> Items
        {
            get { return (LayoutPanel != null) ? LayoutPanel.Items : null; }
        }

        public virtual ILayoutPanel LayoutPanel
        {
            get { return layoutControl as ILayoutPanel; }
        }

        /// <summary>
        /// Reads the field instead of the parameter, so the LayoutControl setter assigns the field
        /// before calling this. An ILayoutPanel gets its three events hooked and its counts pushed
        /// to the title at once; any other control shows a count of 0. Every control also gets the
        /// panel's context menu, drag handlers, and is brought in front of the title strip.
        /// </summary>
        protected virtual void SetLayoutControl(Control layoutControl)
        {
            ILayoutPanel layout = this.layoutControl as ILayoutPanel;
            if (layout != null)
            {
                layout.UpdateTotalEvent += new UpdateTotalEventDelegate(LayoutPanel_UpdateTotalEvent);
                layout.OnCreateItemRequestEvent += new EventHandler<LayoutCreateItemArgs>(LayoutPanel_OnCreateItemRequestEvent);
                layout.ChangeParentSizeEvent += new EventHandler<LayoutChangeParentArgs>(LayoutPanel_ChangeParentSizeEvent);
                LayoutPanel_UpdateTotalEvent(layout, layout.ItemsCount, layout.VisibleCount);
            }
            else
            {
                LayoutPanel_UpdateTotalEvent(null, 0, 0);
            }

            layoutControl.ContextMenuStrip = this.ContextMenuStrip;
            layoutControl.DragEnter += new DragEventHandler(DragEnterEvent);
            layoutControl.DragDrop += new DragEventHandler(DragDropEvent);
            Controls.Add(layoutControl);
            layoutControl.BringToFront();
        }

        /// <summary>
        /// Walks up the parent chain and returns the first FloatingForm found. It returns null when
        /// the panel is not hosted in one.
        /// </summary>
        public FloatingForm FloatingForm
        {
            get
            {
                FloatingForm e = null;
                Control c = Parent;
                while ((c != null) && (e == null))
                {
                    e = c as FloatingForm;
                    c = c.Parent;
                }

                return e;
            }
        }

        /// <summary>
        /// Centres the form on the primary screen using only the given width and height, and clamps
        /// each coordinate at 0. On a 1920x1080 screen a 600x400 form goes to (660, 340); a
        /// 2000-wide form gets x = 0 instead of -40.
        /// </summary>
        protected virtual void SetAutoPanelSize(Form form, int x, int y, int width, int height)
        {
            form.SuspendLayout();
            int x1, y1;
            Rectangle r = Screen.PrimaryScreen.Bounds;
            x1 = (r.Width - width) / 2;
            if (x1 < 0)
            {
                x1 = 0;
            }
            y1 = (Screen.PrimaryScreen.Bounds.Height - height) / 2;
            if (y1 < 0)
            {
                y1 = 0;
            }
            form.SetBounds(x1, y1, width, height);
            form.ResumeLayout(true);
        }

        /// <summary>
        /// Sizes the floating host form when there is one, otherwise the panel itself. The current
        /// size is reused, so the call only recentres.
        /// </summary>
        protected virtual void SetAutoPanelSize()
        {
            Form form = FloatingForm;
            if (form == null)
            {
                form = this;
            }

            SetAutoPanelSize(form, Left, Top, Width, Height);
        }

        /// <summary>
        /// Mirrors SetLayoutControl. Unsubscribing with new delegates works because delegates
        /// compare equal by target and method.
        /// </summary>
        protected virtual void RemoveLayoutControl(Control layoutControl)
        {
            ILayoutPanel layout = layoutControl as ILayoutPanel;
            if (layout != null)
            {
                layout.UpdateTotalEvent -= new UpdateTotalEventDelegate(LayoutPanel_UpdateTotalEvent);
                layout.OnCreateItemRequestEvent -= new EventHandler<LayoutCreateItemArgs>(LayoutPanel_OnCreateItemRequestEvent);
                layout.ChangeParentSizeEvent -= new EventHandler<LayoutChangeParentArgs>(LayoutPanel_ChangeParentSizeEvent);
            }

            layoutControl.DragEnter -= new DragEventHandler(DragEnterEvent);
            layoutControl.DragDrop -= new DragEventHandler(DragDropEvent);
            Controls.Remove(layoutControl);
        }

        /// <summary>
        /// Replaces the hosted control inside one SuspendLayout/ResumeLayout pair. The old control
        /// is unhooked and removed first; setting null only resets the title count to 0.
        /// </summary>
        public virtual Control LayoutControl
        {
            get
            {
                return layoutControl;
            }
            set
            {
                this.SuspendLayout();

                if (layoutControl != null)
                {
                    RemoveLayoutControl(layoutControl);
                }

                layoutControl = value;
                if (layoutControl != null)
                {
                    SetLayoutControl(layoutControl);
                }
                else
                {
                    LayoutPanel_UpdateTotalEvent(null, 0, 0);
                }
                this.ResumeLayout(false);
            }
        }

        protected virtual void DragDropEvent(object sender, DragEventArgs e)
        {
        }

        protected virtual void DragEnterEvent(object sender, DragEventArgs e)
        {
        }

        protected virtual void LayoutPanel_OnCreateItemRequestEvent(object sender, LayoutCreateItemArgs e)
        {
        }

        /// <summary>
        /// Writes the item count into the title strip. When every item is visible it uses a
        /// one-argument format; otherwise it uses a two-argument format with the visible count
        /// first and the total second.
        /// </summary>
        protected virtual void LayoutPanel_UpdateTotalEvent(object sender, int totalItems, int visibleItems)
        {
            if (titleToolStrip != null)
            {
                titleToolStrip.AmountText = totalItems == visibleItems ? string.Format(StringTable.DecodeText18382Len10(),totalItems) : string.Format(StringTable.DecodeText18618Len18(), visibleItems, totalItems);
            }
        }

        public Color ActiveCaptionColor
        {
            get
            {
                return activeCaptionColor;
            }
            set
            {
                activeCaptionColor = value;
            }
        }

        public bool Renamed
        {
            get { return isRenamed; }
            set { isRenamed = value; }
        }

        /// <summary>
        /// Requires titleToolStrip, so it must not run before the constructor has created it.
        /// Localize calls this setter whenever the panel is not renamed.
        /// </summary>
        public virtual string VisName
        {
            get { return visName; }
            set
            {
                visName = value;
                titleToolStrip.Caption = value;

                SetVisNameDockableCaption(value);

            }
        }

        /// <summary>
        /// Renamed panels show their own caption. Otherwise the resource string for the type name
        /// is used, which is also what a Dockable PanelState shows.
        /// </summary>
        public virtual string MenuName
        {
            get
            {
                return isRenamed ? VisName :  ResourceConverter.GetString(this.ToString());
            }
        }

        /// <summary>
        /// These three pass straight through to bit masks on the title strip. The constructor
        /// starts with set-visible 447 and enabled 319, and the Fixed* setters and hotkeys clear or
        /// test single bits.
        /// </summary>
        public virtual int SetVisibleTitleButtons
        {
            get { return titleToolStrip.SetVisibleButtons; }
            set { titleToolStrip.SetVisibleButtons = value; }
        }

        public virtual int VisibleTitleButtons
        {
            get { return titleToolStrip.VisibleButtons; }
            set { titleToolStrip.VisibleButtons = value; }
        }

        public virtual int EnabledTitleButtons
        {
            get { return titleToolStrip.EnabledButtons; }
            set { titleToolStrip.EnabledButtons = value; }
        }

        /// <summary>
        /// Applies the style colours to the form and forwards the style to the layout panel. A
        /// control added later through LayoutControl does not get the style from here.
        /// </summary>
        public virtual VisualStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                BackColor = StyleColors.Back(value);
                ForeColor = StyleColors.Text(value);
                if (LayoutPanel != null)
                {
                    LayoutPanel.Style = value;
                }
            }
        }

        /// <summary>
        /// The null check is needed because the constructor sets Icon before titleToolStrip exists;
        /// the strip gets the icon separately once created.
        /// </summary>
        public Icon Icon
        {
            get { return base.Icon; }
            set
            {
                base.Icon = value;
                if (titleToolStrip != null)
                {
                    titleToolStrip.Icon = value;
                }
            }
        }

        /// <summary>
        /// Needs titleToolStrip. A hotkey toggles it, and it is saved and restored with the panel
        /// settings.
        /// </summary>
        public bool ThinHeader
        {
            get { return thinHeader; }
            set
            {
                thinHeader = value;
                titleToolStrip.ThinMode = thinHeader;
            }
        }

        protected IDataCacheAccessControl ControlPoint { get { return controlPoint; } }

        #region Constructors

        /// <summary>
        /// The order matters. CreateMenu and OnCreateMainControl are virtual and run here, so
        /// derived overrides execute before the derived constructor body. The title strip is added
        /// after the main control. OnConnectToCore comes last, so cache events cannot reach a
        /// half-built panel. MinimumSize ends up 100x25; the earlier 200x30 is overwritten.
        /// </summary>
        public ApplicationPanel(IDataCacheAccessControl controlPoint, bool newPanelCreated)
        {
            this.controlPoint = controlPoint;
            this.newCreatedPanel = newPanelCreated;
            InitializeComponent();
            StartPosition = FormStartPosition.Manual;

            AllowDrop = true;
            KeyPreview = true;

            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            AutoScaleMode = AutoScaleMode.None;
            ContextMenuStrip msForm = new ContextMenuStrip();
            msForm.Opening += new CancelEventHandler(ContextMenuStrip_Opening);
            CreateMenu(msForm);
            this.ContextMenuStrip = msForm;
            this.MinimumSize = new Size(200, 30);
            StartPosition = FormStartPosition.Manual;
            string s = ToString();
            Icon = (Icon)ResourceConverter.GetResource(s);
            Text = ResourceConverter.GetString(s);
            visName = ResourceConverter.GetString(s);
            this.MinimumSize = new Size(100, 25);


            SuspendLayout();
     
            OnCreateMainControl(controlPoint);

            titleToolStrip = new TitleToolStrip(this);
            titleToolStrip.Icon = Icon;
            titleToolStrip.Caption = visName;
            titleToolStrip.SetVisibleButtons = 447;
            titleToolStrip.EnabledButtons = 319;
            Controls.Add(titleToolStrip);
            ResumeLayout(false);

            OnConnectToCore();
        }


        protected virtual void OnCreateMainControl(IDataCacheAccessControl controlPoint)
        {
        }


    #endregion

    #region InitializeComponent

    private void InitializeComponent()
    {


    components = new System.ComponentModel.Container();
            ComponentLocalizer resources = new ComponentLocalizer(typeof(ApplicationPanel));
      this.SuspendLayout();
      // 
      // ApplicationPanel
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(292, 273);
      this.Name = StringTable.DecodeText18042Len32();
      this.StartPosition = FormStartPosition.Manual;
      
      
      
      this.ResumeLayout(false);

    }
    #endregion

        /// <summary>
        /// Runs once from the first OnHandleCreated and passes every cache the control point
        /// already holds through OnLoadCache. Later loads come one at a time through
        /// ControlPoint_OnLoadEvent.
        /// </summary>
        public  virtual void Populate()
        {
            BaseDataCache[] cacheList = controlPoint.DataCaches;
            foreach (BaseDataCache dataCache in cacheList)
            {
                OnLoadCache(dataCache);
            }
        }


        /// <summary>
        /// Paired with OnDisconnectFromCore, which OnClosed calls. Overrides should call the base
        /// in both, or subscriptions are left behind.
        /// </summary>
        protected virtual void OnConnectToCore()
        {
            controlPoint.OnLoadEvent += new EventHandler(ControlPoint_OnLoadEvent);
            controlPoint.OnRemoveDataCacheEvent += new DataCacheListDelegate(ControlPoint_OnRemoveDataCacheEvent);
        }

        protected virtual void OnDisconnectFromCore()
        {
            controlPoint.OnLoadEvent -= new EventHandler(ControlPoint_OnLoadEvent);
            controlPoint.OnRemoveDataCacheEvent -= new DataCacheListDelegate(ControlPoint_OnRemoveDataCacheEvent);

        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (firstLoad)
            {
                this.firstLoad = false;
                Populate();
            }
        }

    protected internal virtual FirstAlignOption FirstAlignOption
    {
         get { return FirstAlignOption.ByDefault; }
    }


        /// <summary>
        /// Reading this has a side effect: it increments loadEventCount whenever NewCreatedPanel is
        /// true. Only the first such read sees -1 become 0 and returns true. A panel that was not
        /// newly created never increments and always gets false.
        /// </summary>
        protected bool FirstLoad
        {
            get { return NewCreatedPanel && Interlocked.Increment(ref loadEventCount) == 0; }
        }


        /// <summary>
        /// FirstLoad is evaluated last, so the counter moves only for a loaded cache while a layout
        /// panel exists. The panel therefore sizes itself to its layout at most once, on the first
        /// qualifying load.
        /// </summary>
        protected virtual void OnLoadCache(BaseDataCache dataCache)
        {
            if (LayoutPanel != null && dataCache.Loaded && FirstLoad)
            {
                SetPanelSizeByLayoutPanel(FirstAlignOption);


            }
        }

        protected virtual void OnRemoveCache(BaseDataCache dataCache)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.RemoveItemList(dataCache);
            }

        }

        /// <summary>
        /// The control point passes the cache as sender; any other sender type throws on the cast.
        /// </summary>
        private void ControlPoint_OnLoadEvent(object sender, EventArgs e)
        {
            OnLoadCache((BaseDataCache)sender);
        }

        private void ControlPoint_OnRemoveDataCacheEvent(List<BaseDataCache> itemList)
        {
            foreach (BaseDataCache dataCache in itemList)
            {
                OnRemoveCache(dataCache);
            }
        }

        public virtual void ClearTable(BaseDataCache dataCache)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.RemoveItem(dataCache);
            }
        }

        /// <summary>
        /// Does nothing unless ClientSizable is true and a layout panel is hosted. Any
        /// FirstAlignOption other than ByContent or ByDefault also does nothing.
        /// </summary>
        public virtual void SetPanelSizeByLayoutPanel(FirstAlignOption alignOption)
        {
            if (ClientSizable && LayoutPanel != null)
            {

                switch (alignOption)
                {
                    case FirstAlignOption.ByContent:
                        LayoutPanel.SetSizeByContent();
                        break;
                    case FirstAlignOption.ByDefault:
                        LayoutPanel.SetSizeByDefault();
                        break;
                }

            }
        }

        #region Common menu

        /// <summary>
        /// Returns two items identified only by their Tag strings. The first has no click handler
        /// and is filled with group choices each time the menu opens; the second opens the column
        /// manager.
        /// </summary>
        public virtual ToolStripMenuItem[] CreateCommonMenu()
        {
            List<ToolStripMenuItem> l = new List<ToolStripMenuItem>();

            ToolStripMenuItem tmi = new ToolStripMenuItem();

            tmi.Tag = StringTable.DecodeText15294Len48();
            tmi.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText15294Len48());
            l.Add(tmi);

            tmi = new ToolStripMenuItem();

            tmi.Tag = StringTable.DecodeText16112Len62();
            tmi.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText16112Len62());
            tmi.Click += new EventHandler(OnCommonMenuColumnManager);
            l.Add(tmi);

            return l.ToArray();

        }

        /// <summary>
        /// Adds a leading null key that stands for no grouping, labelled from the string table. For
        /// keys ["A","B"] with current key null, three items are built and the first is checked. A
        /// null or empty key array gives an empty list, which hides the group submenu.
        /// </summary>
        protected virtual List<ToolStripMenuItem> CreateGroupMenu(string[] avaGroupKeys, string currentGroupKey)
        {
            List<ToolStripMenuItem> l = new List<ToolStripMenuItem>();

            if (avaGroupKeys != null && avaGroupKeys.Length > 0)
            {
                List<string> k = new List<string>();

                k.Add(null);

                k.AddRange(avaGroupKeys);

                foreach (string s in k)
                {

                    ToolStripMenuItem tmi = new ToolStripMenuItem();

                    
                    if (s == null)
                    {
                        tmi.Text = ResourceConverter.GetString(StringTable.LoadText109());
                    }
                    else
                    {
                         tmi.Text = ResourceConverter.GetString(s);
                    }

                    tmi.Tag = s;
                    tmi.Checked = (currentGroupKey == s);
                    tmi.Click += new EventHandler(OnCommonMenuGroupBy);

                    l.Add(tmi);
                }
            }

            return l;

        }

        /// <summary>
        /// Runs on every menu open. The column-manager item shows only when the layout offers it.
        /// The group submenu is rebuilt from the current keys and hidden when there are none. With
        /// no layout panel the group item is left as it was.
        /// </summary>
        public virtual void OnCommonMenuOpen(object sender, EventArgs e)
        {
            ToolStripMenuItem tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText16112Len62());
            if (tmi != null)
            {
                tmi.Visible = LayoutPanel != null && LayoutPanel.ColumnManagerAvailable;
            }


            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText15294Len48());
            if (tmi != null)
            {
                if (LayoutPanel != null)

                {
                    tmi.DropDownItems.Clear();
                    string[] avaGroupKeys = LayoutPanel.AvaliableGroupKeys;
                    string currentGroupKey = LayoutPanel.GroupKey;

                    List<ToolStripMenuItem> l = CreateGroupMenu(avaGroupKeys, currentGroupKey);

                    if (l != null && l.Count > 0)
                    {
                        tmi.DropDownItems.AddRange(l.ToArray());
                        tmi.Visible = true;
                    }
                    else
                    {
                        tmi.Visible = false;
                    }

                }
            }
        }

        /// <summary>
        /// The Tag holds the group key, so the leading item sets GroupKey to null.
        /// </summary>
        protected virtual void OnCommonMenuGroupBy(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.GroupKey = (string)((ToolStripItem)sender).Tag;
            }
        }

        public virtual void OnCommonMenuColumnManager(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.ShowColumnManager();
            }

        }

        public virtual void OnGroupItems(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.ShowGroupMenu();
            }

        }



        #endregion

        #region Export menu

        /// <summary>
        /// Each submenu's Tag string is also the id OnExportMenuOpen looks it up by and the
        /// resource key for its image, so the three must stay identical.
        /// </summary>
        public virtual ToolStripMenuItem CreateExportMenu()
        {
            ToolStripMenuItem tmen = new ToolStripMenuItem();
            tmen.Tag = StringTable.DecodeText10904Len32();
            tmen.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText10904Len32());


            ToolStripMenuItem subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText13336Len44();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText13336Len44());
            subMenu.Click += new EventHandler(OnExportMenuPrint);
            tmen.DropDownItems.Add(subMenu);


            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText14016Len58();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText14016Len58());
            subMenu.Click += new EventHandler(OnExportMenuPrintPreview);
            tmen.DropDownItems.Add(subMenu);

            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText13336Len54();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText13336Len54());
            subMenu.Click += new EventHandler(OnExportMenuPrintSetup);
            tmen.DropDownItems.Add(subMenu);

            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText12640Len44();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText12640Len44());
            subMenu.Click += new EventHandler(OnExportMenuExcel);
            tmen.DropDownItems.Add(subMenu);

            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText12118Len52();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText12118Len52());
            subMenu.Click += new EventHandler(OnExportMenuClipboard);
            tmen.DropDownItems.Add(subMenu);

            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText10904Len50();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText10904Len50());
            subMenu.Click += new EventHandler(OnExportMenuMakeShot);
            tmen.DropDownItems.Add(subMenu);

            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText10904Len62();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText10904Len62());
            subMenu.Click += new EventHandler(OnExportMenuMakeShotEmail);
            tmen.DropDownItems.Add(subMenu);

            return tmen;
        }

        /// <summary>
        /// Every export command is enabled only when the layout has at least one item. The
        /// print-preview and print-setup items are hidden each time the menu opens.
        /// </summary>
        public virtual void OnExportMenuOpen(object sender, EventArgs e)
        {

            bool items = LayoutPanel != null && LayoutPanel.ItemsCount > 0;

            ToolStripMenuItem tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText13336Len44());
            if (tmi != null)
            {
                tmi.Enabled = items;
            }
            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText14016Len58());
            if (tmi != null)
            {
                tmi.Visible = false;
                tmi.Enabled = items;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText13336Len54());
            if (tmi != null)
            {
                tmi.Visible = false;
                tmi.Enabled = items;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText12640Len44());
            if (tmi != null)
            {
                tmi.Enabled = items;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText12118Len52());
            if (tmi != null)
            {
                tmi.Enabled = items;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText10904Len50());
            if (tmi != null)
            {
                tmi.Enabled = items;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText10904Len62());
            if (tmi != null)
            {
                tmi.Enabled = items;
            }


        }

        public virtual void OnExportMenuPrint(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.Print(VisName, null);
            }
        }

        public virtual void OnExportMenuPrintPreview(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.PrintPreview(VisName, null);
            }
        }

        public virtual void OnExportMenuPrintSetup(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.PrintSetup();
            }
        }

        /// <summary>
        /// Reuses the shared export form when it exists and rebinds it to this panel's layout.
        /// Otherwise it creates, localises and shows it. In both cases atxt becomes this panel, so
        /// OnClosed can tell whether it owns the form.
        /// </summary>
        public virtual void OnExportMenuExcel(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                if (ftxt == null)
                {

                    ftxt = new ExcelExportForm(LayoutPanel);
                    ftxt.Localize(controlPoint.Settings.Locale);
                    ftxt.Text = ftxt.Text + StringTable.LoadText110() + VisName;
                    ftxt.Style = Style;
                    ftxt.TopMost = true;
                    ftxt.FormClosed += new FormClosedEventHandler(FindTextForm_FormClosed);
                    ftxt.Show();
                }
                else
                {
                    ftxt.Panel = LayoutPanel;
                    ftxt.Localize(controlPoint.Settings.Locale);
                    ftxt.Text = ftxt.Text + StringTable.LoadText110() + VisName;
                    ftxt.Focus();
                }
                atxt = this;
            }

        }

        /// <summary>
        /// Clears both shared fields, so the next export request creates a new form.
        /// </summary>
        private void FindTextForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ftxt = null;
            atxt = null;
        }

        public virtual void OnExportMenuClipboard(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.ExportToClipBoard();
            }

        }


        /// <summary>
        /// The panel is captured before the save dialog opens. The image format comes from the
        /// chosen file's extension, and any exception while saving or showing the confirmation is
        /// reported in an error message box.
        /// </summary>
        public virtual void OnExportMenuMakeShot(object sender, EventArgs e)
            {

                SaveFileDialog saveFileDialog = new SaveFileDialog();


                saveFileDialog.RestoreDirectory = true;


                string filter = ResourceConverter.GetString(StringTable.DecodeText4058Len38()) + StringTable.DecodeText3322Len14() + ResourceConverter.GetString(StringTable.DecodeText3138Len36()) + StringTable.DecodeText2566Len14() + ResourceConverter.GetString(StringTable.DecodeText2448Len36()) + StringTable.DecodeText1950Len14() +
                                ResourceConverter.GetString(StringTable.DecodeText1780Len36()) + StringTable.DecodeText1416Len14() + ResourceConverter.GetString(StringTable.DecodeText1206Len36()) + StringTable.DecodeText920Len14() + ResourceConverter.GetString(StringTable.DecodeText720Len38()) + StringTable.DecodeText238Len14() +
                                ResourceConverter.GetString(StringTable.DecodeText29540Len36()) + StringTable.DecodeText19386Len12();


                saveFileDialog.Filter = filter;

                Bitmap gdrw = MakeScreenShot();
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string path = saveFileDialog.FileName;
                        string ext = System.IO.Path.GetExtension(path);
                        System.Drawing.Imaging.ImageFormat format = Utils.GetImageFormat(ext);
                        gdrw.Save(saveFileDialog.FileName, format);
                        string title = ResourceConverter.GetString(StringTable.LoadText308());
                        string message = ResourceConverter.GetString(StringTable.LoadText002());
                        MessageBoxIcon icon = MessageBoxIcon.Information;
                        AdvancedMessageBox.ShowMessage(title, message, MessageBoxButtons.OK, icon, Style);
                    }
                    catch (Exception ex)
                    {
                        string message = ResourceConverter.GetString(StringTable.LoadText309()) + StringTable.LoadText110() + ex.Message;
                        string title = ResourceConverter.GetString(StringTable.LoadText301());
                        MessageBoxIcon icon = MessageBoxIcon.Error;

                        AdvancedMessageBox.ShowMessage(message, title, MessageBoxButtons.OK, icon, Style);
                    }


                }

            }

        /// <summary>
        /// Captures the panel and opens an entry editor with empty text fields, the bitmap, the
        /// settings and the WorkSpace.
        /// </summary>
        public virtual void OnExportMenuMakeShotEmail(object sender, EventArgs e)
            {

                Bitmap gdrw = MakeScreenShot();
                EntryEditForm emf = new EntryEditForm("", "", "", gdrw, controlPoint.Settings, WorkSpace);
                emf.Show();

            }

        #endregion

        #region Filters menu

        public virtual ToolStripMenuItem CreateFiltersMenu()
        {
            ToolStripMenuItem tmen = new ToolStripMenuItem();
            tmen.Tag = StringTable.DecodeText31774Len34();
            tmen.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText31774Len34());
            

            ToolStripMenuItem subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText34702Len42();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText34702Len42());
            subMenu.Click += new EventHandler(OnFilterMenuSet);
            tmen.DropDownItems.Add(subMenu);

            tmen.DropDownItems.Add(new ToolStripSeparator());

            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText34184Len54();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText34184Len54());
            subMenu.Click += new EventHandler(OnFilterMenuSelectAll);
            tmen.DropDownItems.Add(subMenu);

            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText33594Len52();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText33594Len52());
            subMenu.Click += new EventHandler(OnFilterMenuSelected);
            tmen.DropDownItems.Add(subMenu);

            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText33094Len58();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText33094Len58());
            subMenu.Click += new EventHandler(OnFilterMenuNonSelected);
            tmen.DropDownItems.Add(subMenu);

            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText32354Len46();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText32354Len46());
            subMenu.Click += new EventHandler(OnFilterMenuFilterReset);
            tmen.DropDownItems.Add(subMenu);

            tmen.DropDownItems.Add(new ToolStripSeparator());
           
            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText31774Len44();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText31774Len44());
            subMenu.Click += new EventHandler(OnFilterMenuFind);
            tmen.DropDownItems.Add(subMenu);

            return tmen;

        }

        /// <summary>
        /// Every filter and search command is enabled only when the layout has at least one item.
        /// </summary>
        public virtual void OnFilterMenuOpen(object sender, EventArgs e)
        {
            ToolStripMenuItem tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText34702Len42());

            bool notEmpty = LayoutPanel != null && LayoutPanel.ItemsCount > 0;

            if (tmi != null)
            {
                tmi.Enabled = notEmpty;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText34184Len54());
            if (tmi != null)
            {
                tmi.Enabled = notEmpty;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText33594Len52()); //selected
            if (tmi != null)
            {
                tmi.Enabled = notEmpty;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText33094Len58()); //non select
            if (tmi != null)
            {
                tmi.Enabled = notEmpty;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText32354Len46());
            if (tmi != null)
            {
                tmi.Enabled = notEmpty;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText31774Len44()); //search
            if (tmi != null)
            {
                tmi.Enabled = notEmpty;
            }

        }

        public virtual void OnFilterMenuSet(object sender, EventArgs e)
        {

            if (LayoutPanel != null)
            {
                LayoutPanel.ShowFilter(sender, e);
            }
        }

        /// <summary>
        /// Toggles filtering: an active filter is cancelled, otherwise the filter UI is shown. A
        /// hotkey calls this.
        /// </summary>
        public virtual void OnSwitchFilter (object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                if (LayoutPanel.FilterIsOn)
                {
                    LayoutPanel.CancelFilter(sender, e);
                }
                else
                {
                    LayoutPanel.ShowFilter(sender, e);
                }
            }
        }

        public virtual void OnFilterMenuSelectAll(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.SelectAll();
            }
        }

        public virtual void OnFilterMenuSelected(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.ShowSelected();
            }
        }

        public virtual void OnFilterMenuNonSelected(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.ShowNonSelected();
            }
        }

        public virtual void OnFilterMenuFilterReset(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.ShowAll();
            }
        }

        public virtual void OnFilterReset(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.RemoveFilter(sender, e);
            }
        }

        /// <summary>
        /// The dialog is shared by all panels. Each call reassigns pnl, so search requests go to
        /// whichever panel opened or refocused it last.
        /// </summary>
        public virtual void OnFilterMenuFind(object sender, EventArgs e)
        {

            if (fnd == null)
            {
                fnd = new SearchDialog(null);
                fnd.Localize(controlPoint.Settings.Locale);
                fnd.Text = fnd.Text + string.Format(StringTable.DecodeText31156Len14(), VisName);
                fnd.Style = Style;
                fnd.TopMost = true;
                fnd.SearchTextEvent += new EventHandler<SearchTextArgs>(fnd_FindEvent);
                fnd.FormClosed += new FormClosedEventHandler(fnd_FormClosed);
                fnd.Show();
            }
            else
            {
                fnd.Localize(controlPoint.Settings.Locale);
                fnd.Text = fnd.Text + string.Format(StringTable.DecodeText31156Len14(), VisName);
                fnd.SetFocus();
            }
            pnl = this;
        }

        /// <summary>
        /// Clearing both fields lets the next Find create a fresh dialog.
        /// </summary>
        private void fnd_FormClosed(object sender, FormClosedEventArgs e)
        {
            pnl = null;
            fnd = null;
        }

        /// <summary>
        /// This handler was subscribed on the panel that created the dialog, but it forwards to
        /// pnl. That may be a different panel that took the dialog over later.
        /// </summary>
        private void fnd_FindEvent(object sender, SearchTextArgs e)
        {
            if (pnl != null)
            {
                pnl.OnFilterMenuSearchFind(this, e);
            }
        }

        public virtual void OnFilterMenuSearchFind(object sender, SearchTextArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.Search(e);
            }
        }

        #endregion

        #region View menu

        /// <summary>
        /// Menu items built here are matched again in OnViewMenuOpen through the same Tag strings.
        /// The last item's tag is also looked up by the settings hotkey.
        /// </summary>
        public virtual ToolStripMenuItem CreateViewMenu()
        {
            ToolStripMenuItem tmen = new ToolStripMenuItem();
            tmen.Tag = StringTable.DecodeText23668Len28();
            tmen.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText23668Len28());

            ToolStripMenuItem subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText30640Len42();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText30640Len42());
            subMenu.Click += new EventHandler(OnViewMenuColors);
            tmen.DropDownItems.Add(subMenu);

            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText30172Len40();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText30172Len40());
            subMenu.Click += new EventHandler(OnViewMenuFonts);
            tmen.DropDownItems.Add(subMenu);

            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText29798Len56();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText29798Len56());
            subMenu.Click += new EventHandler(OnViewMenuDynamicColors);
            tmen.DropDownItems.Add(subMenu);

            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText28748Len48();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText28748Len48());
            subMenu.Click += new EventHandler(OnViewMenuSelecting);
            tmen.DropDownItems.Add(subMenu);

            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText28096Len56();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText28096Len56());
            subMenu.Click += new EventHandler(OnViewMenuFilters);
            tmen.DropDownItems.Add(subMenu);     
        
            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText27038Len48();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText27038Len48());
            subMenu.Click += new EventHandler(OnViewMenuTotalRows);
            tmen.DropDownItems.Add(subMenu);     
        
            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText26480Len44();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText26480Len44());
            subMenu.Click += new EventHandler(OnViewMenuSorting);
            tmen.DropDownItems.Add(subMenu);    
        
            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText25978Len38();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText25978Len38());
            subMenu.Click += new EventHandler(OnViewMenuGrid);
            tmen.DropDownItems.Add(subMenu);

            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.DecodeText25448Len62();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText25448Len62());
            subMenu.Click += new EventHandler(OnSetSizeByContent);
            tmen.DropDownItems.Add(subMenu);

            tmen.DropDownItems.Add(new ToolStripSeparator());

            subMenu = new ToolStripMenuItem();
            subMenu.Tag = StringTable.LoadText347();
            subMenu.Image = (Image)ResourceConverter.GetResource(StringTable.LoadText347());
            subMenu.Click += new EventHandler(OnViewMenuSettings);
            tmen.DropDownItems.Add(subMenu);

            return tmen;


        }

        /// <summary>
        /// Recomputes visibility, checked state and enabled state from the current layout panel.
        /// The total-rows item shows only when the layout has totals, and the size-by-content item
        /// also requires ClientSizable.
        /// </summary>
        public virtual void OnViewMenuOpen(object sender, EventArgs e)
        {
            ToolStripMenuItem tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText30640Len42()); //colors
            if (tmi != null)
            {
                tmi.Visible = LayoutPanel != null;
            }
            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText30172Len40());
            if (tmi != null)
            {
                tmi.Visible = LayoutPanel != null;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText29798Len56());
            if (tmi != null)
            {
                tmi.Visible = LayoutPanel != null;
                tmi.Checked = LayoutPanel != null && LayoutPanel.ShowColoring;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText28748Len48());
            if (tmi != null)
            {
                tmi.Visible = LayoutPanel != null;
                tmi.Checked = LayoutPanel != null && LayoutPanel.EnableSelecting;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText27038Len48());
            if (tmi != null)
            {
                tmi.Visible = LayoutPanel != null && LayoutPanel.TotalPresent;
                tmi.Checked = LayoutPanel != null && LayoutPanel.ShowTotal;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText26480Len44());
            if (tmi != null)
            {
               tmi.Enabled = LayoutPanel != null;
               tmi.Checked = LayoutPanel != null && LayoutPanel.EnableSorting;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText28096Len56());
            if (tmi != null)
            {
                tmi.Enabled = LayoutPanel != null;
                tmi.Checked = LayoutPanel != null && LayoutPanel.EnableColumnFiltering;
            }
            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText25978Len38());
            if (tmi != null)
            {
                tmi.Enabled = LayoutPanel != null;
                tmi.Checked = LayoutPanel != null && LayoutPanel.ShowGrid;
            }

            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, StringTable.DecodeText25448Len62());
            if (tmi != null)
            {
                tmi.Enabled = LayoutPanel != null && ClientSizable;
            }

        }


        /// <summary>
        /// The editor works on a list that holds only Colors. Its first entry is written back on
        /// OK, and nothing is written on cancel.
        /// </summary>
        public virtual void OnViewMenuColors(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                List<ICloneable> arrSets = new List<ICloneable>();
                arrSets.Add(LayoutPanel.Colors);
                PropertiesEditorScr fm = new PropertiesEditorScr(VisName, arrSets);
                fm.Style = Style;
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    LayoutPanel.Colors = fm.SettingsList[0];
                }
            }

        }

        public virtual void OnViewMenuFonts(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                FontDialog fd = new FontDialog();
                fd.Font = LayoutPanel.Font;
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    LayoutPanel.Font = fd.Font;
                }
            }
        }

        public virtual void OnViewMenuDynamicColors(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.ShowColoring = !LayoutPanel.ShowColoring;
            }
        }

        public virtual void OnViewMenuSelecting(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.EnableSelecting = !LayoutPanel.EnableSelecting;
            }
        }

        public virtual void OnViewMenuFilters(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.EnableColumnFiltering = !LayoutPanel.EnableColumnFiltering;
            }
        }

        public virtual void OnViewMenuTotalRows(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.ShowTotal = !LayoutPanel.ShowTotal;
            }
        }

        public virtual void OnSetSizeByContent(object sender, EventArgs e)
        {
            SetPanelSizeByLayoutPanel(FirstAlignOption);
        }

        public virtual void OnViewMenuSorting(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.EnableSorting = !LayoutPanel.EnableSorting;
            }
        }

        public virtual void OnViewMenuGrid(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.ShowGrid = !LayoutPanel.ShowGrid;
            }
        }

        /// <summary>
        /// The list order is Parameters if non-null, then Colors, then Visual, and the read-back
        /// indices must follow it. With null Parameters, l[0] is Colors and l[1] is Visual. On
        /// cancel the previous list is written back, which undoes Apply previews. With no layout
        /// panel nothing is read back.
        /// </summary>
        public virtual void OnViewMenuSettings(object sender, EventArgs e)
        {
            List<ICloneable> arrSets = new List<ICloneable>();

            ICloneable sets = Parameters;

            if (sets != null)
            {
                arrSets.Add(sets);
            }

            if (LayoutPanel != null)
            {
                arrSets.Add(LayoutPanel.Colors);
                arrSets.Add(LayoutPanel.Visual);
            }

            if (arrSets.Count > 0)
            {


                PropertiesEditorScr fm = new PropertiesEditorScr(VisName, arrSets);
                fm.ApplyEvent += new EventHandler<ApplyEventArgs>(ApplySettingsEvent);
                fm.Style = Style;
                List<ICloneable> l = null;
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    l = fm.SettingsList;
                }
                else
                {
                    l = fm.PreviousSettingsList;
                }

                if (LayoutPanel != null)
                {
                    int i = 0;
                    if (sets != null)
                    {
                        Parameters = l[i++];
                    }
                    LayoutPanel.Colors = l[i++];
                    LayoutPanel.Visual = l[i++];
                }

            }
        }

        /// <summary>
        /// Apply passes one settings object to all three targets and repaints the layout. It does
        /// nothing while no layout panel is hosted.
        /// </summary>
        protected void ApplySettingsEvent(object sender, ApplyEventArgs e)
        {
            if (LayoutPanel != null)
            {
                Parameters = e.Settings;
                LayoutPanel.Colors = e.Settings;
                LayoutPanel.Visual = e.Settings;
                LayoutPanel.DoInvalidate();
            }

        }



        #endregion

        #region New menu

        /// <summary>
        /// The three tags are ResId action ids. The click handlers pass Tag.ToString() to
        /// GuiCore.DoAction, so a tag change also changes the action that runs.
        /// </summary>
        public virtual ToolStripMenuItem[] CreateNewMenu()
        {
            ToolStripMenuItem[] nmenu;
            nmenu = new ToolStripMenuItem[3];

            nmenu[0] = new ToolStripMenuItem();
            nmenu[0].Tag = guicore.ResId.NewOrder;
            nmenu[0].Image = (Image)ResourceConverter.GetResource(guicore.ResId.NewOrder);
            nmenu[0].Click += new EventHandler(OnNewOpenOrderClick);

            nmenu[1] = new ToolStripMenuItem();
            nmenu[1].Tag = guicore.ResId.OpenChart;
            nmenu[1].Image = (Image)ResourceConverter.GetResource(guicore.ResId.OpenChart);
            nmenu[1].Click += new EventHandler(OnNewOpenChartMenuClick);

            nmenu[2] = new ToolStripMenuItem();
            nmenu[2].Tag = guicore.ResId.OpenQuoteHistory;
            nmenu[2].Image = (Image)ResourceConverter.GetResource(guicore.ResId.OpenQuoteHistory);
            nmenu[2].Click += new EventHandler(OnNewOpenQuoteHistoryMenuClick);

            return nmenu;
        }

        /// <summary>
        /// A new order needs both an instrument and an account on the selected item. Chart and
        /// quote history need only an instrument. With no selection all three are disabled.
        /// </summary>
        public virtual void OnNewMenuOpen(object sender, EventArgs e)
        {

            bool instrument = false;
            bool account = false;
            ITableItem item = SelectedItem;
            if (item != null)
            {
                instrument = item.Instrument != null;
                account = item.Account != null;
            }

            ToolStripMenuItem tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, guicore.ResId.NewOrder);
            if (tmi != null)
            {
                tmi.Enabled = (instrument && account);
            }
            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, guicore.ResId.OpenChart);
            if (tmi != null)
            {
                tmi.Enabled = instrument;
            }
            tmi = GuiCore.GetMenuCommandById(ContextMenuStrip.Items, guicore.ResId.OpenQuoteHistory);
            if (tmi != null)
            {
                tmi.Enabled = instrument;
            }



        }

        public virtual void OnNewOpenOrderClick(object sender, EventArgs e)
        {
            ITableItem item = SelectedItem;
            if (item != null)
            {
                if (item.Account != null && item.Instrument != null)
                {
                    GuiCore.DoAction(this, ((ToolStripMenuItem)sender).Tag.ToString(), new NewOrderArgs(item.Instrument, item.Account));
                }
            }


        }

        public virtual void OnNewOpenChartMenuClick(object sender, EventArgs e)
        {

            ITableItem item = SelectedItem;
            if (item != null)
            {
                if (item.Instrument != null)
                {
                    GuiCore.DoAction(this, ((ToolStripMenuItem)sender).Tag.ToString(), new OpenChartArgs(item.Instrument));
                }
            }


        }

        public virtual void OnNewOpenQuoteHistoryMenuClick(object sender, EventArgs e)
        {
            ITableItem item = SelectedItem;
            if (item != null)
            {
                if (item.Instrument != null)
                {
                    GuiCore.DoAction(this, ((ToolStripMenuItem)sender).Tag.ToString(), new OpenQuoteHistoryArgs(item.Instrument, 0, 200));
                }
            }
        }

        #endregion

        /// <summary>
        /// Refreshes every submenu before the strip is shown, because the items' states are not
        /// kept up to date elsewhere.
        /// </summary>
        protected virtual void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            OnNewMenuOpen(sender, e);
            OnViewMenuOpen(sender, e);
            OnFilterMenuOpen(sender, e);
            OnExportMenuOpen(sender, e);
            OnCommonMenuOpen(sender, e);
        }

        /// <summary>
        /// Rebuilds the strip from scratch. The order is new items, then a separator only if new
        /// items exist, then view, filters, export and common items, then a separator and the
        /// show-all item. It is called from the constructor and again whenever FixedDialog is set.
        /// </summary>
        protected virtual void CreateMenu(ContextMenuStrip contextMenuStrip)
        {

            ToolStripMenuItem[] newItems = CreateNewMenu();

            FNewMenuItems.Clear();

            if (newItems != null)
            {
                FNewMenuItems.AddRange(newItems);
            }

            ToolStripMenuItem view = CreateViewMenu();

            ToolStripMenuItem filters = CreateFiltersMenu();

            ToolStripMenuItem export = CreateExportMenu();

            ToolStripMenuItem[] common = CreateCommonMenu();

            contextMenuStrip.Items.Clear();

            if (newItems != null)
            {
                contextMenuStrip.Items.AddRange(newItems);
            }

            List<ToolStripMenuItem> l = new List<ToolStripMenuItem>();

            if (view != null)
            {
                l.Add(view);
            }


            if (filters != null)
            {
                l.Add(filters);
            }


            if (export != null)
            {
                l.Add(export);
            }



            if (common != null)
            {
                l.AddRange(common);
            }



            if (l.Count > 0)
            {
                if (contextMenuStrip.Items.Count > 0)
                {
                    contextMenuStrip.Items.Add(new ToolStripSeparator());
                }
                contextMenuStrip.Items.AddRange(l.ToArray());
            }



            ToolStripMenuItem mi = new ToolStripMenuItem();
            mi.Tag = StringTable.DecodeText21138Len44();
            mi.Image = (Image)ResourceConverter.GetResource(StringTable.DecodeText21138Len44());
            mi.Click += new EventHandler(OnMenuShowAll);

            contextMenuStrip.Items.Add(new ToolStripSeparator());
            contextMenuStrip.Items.Add(mi);
        }

        public virtual void OnMenuShowAll(object sender, EventArgs e)
        {
            if (LayoutPanel != null)
            {
                LayoutPanel.ShowAll();
            }
        }

        /// <summary>
        /// Six action codes are enabled only when the layout has items, three are always enabled,
        /// and any other code is disabled.
        /// </summary>
        public virtual bool EnabledAction(string actionCode)
        {

            bool items = LayoutPanel != null && LayoutPanel.ItemsCount > 0;
            if (actionCode == StringTable.LoadText348() ||
                actionCode == StringTable.LoadText349() ||
                actionCode == StringTable.LoadText350() ||
                actionCode == StringTable.LoadText351() ||
                actionCode == StringTable.LoadText352() ||
                actionCode == StringTable.LoadText353())
            {
                return items;
            }
            if (actionCode == StringTable.LoadText354() ||
                actionCode == StringTable.LoadText355() ||
                actionCode == StringTable.LoadText356())
            {
                return true;
            }
            return false;
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
        }

        /// <summary>
        /// Update flushes pending paints so the capture reflects the current content.
        /// </summary>
        public virtual Bitmap MakeScreenShot()
        {

            Update();
            return global::controls.element.CaptureMaker.Control(this, false, false);


        }

        #region Link

    /// <summary>
    /// Tests bit 64 of the set-visible mask. The constructor's 447 does not include 64, so this
    /// starts false.
    /// </summary>
    internal bool LinkButtonVisible { get { return (titleToolStrip.SetVisibleButtons & 64) > 0; } }

    public virtual bool IsLinked(string linkCode)
    {
        return DockingWorkspace.IsSameLinkCode(LinkCode, linkCode);
    }

    public virtual string LinkCode
    {
        get { return linkCode; }
        set
        {
            linkCode = value;
            if (titleToolStrip != null)
            {
                titleToolStrip.SetLinkCode(value);
            }

        }
    }

    public virtual string Symbol
        {

            get { return FSymbol; }

        }

    /// <summary>
    /// Linked panels are told before FSymbol changes and receive the new name and this panel's link
    /// code. With no host, or notify false, only the local symbol changes.
    /// </summary>
    public virtual void changeSymbol(string newName, bool notifyLinkingPanels)
        {
            if (notifyLinkingPanels && linkingManagerHost != null)
            {
                linkingManagerHost.ChangeExternalSymbol(this, newName, LinkCode);
            }

            FSymbol = newName;
        }

    public virtual Account Account
    {
        get { return null; }
        set
        {
        }
    }



    #endregion

    public virtual void OnBeforeSettingsChanged()
    {

    }

    /// <summary>
    /// Sets or clears bit 64 in the enabled mask to match UseLinking; LinkButtonVisible tests the
    /// same bit in the set-visible mask. All layout items are then refreshed.
    /// </summary>
    public virtual void OnSettingsChanged()
    {
        if (controlPoint.Settings.UseLinking)
        {
            titleToolStrip.EnabledButtons |= 64;
        }
        else
        {
            titleToolStrip.EnabledButtons &= ~64;
        }

        if (LayoutPanel != null)
        {
            LayoutPanel.UpdateAllItems();
        }
    }



    /// <summary>
    /// Clears any cancel already on the args before the base raises Closing, so only Closing
    /// handlers can still stop the close.
    /// </summary>
    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
        e.Cancel = false;
        base.OnClosing(e);
    }

    /// <summary>
    /// Tear-down order: cache events are dropped first, then the shared export form closes if this
    /// panel owns it, the layout is disposed and the panel leaves the linking host. The shared
    /// search dialog is closed only when this panel owns it and is not disposing; pnl is cleared
    /// either way and fnd is left for the dialog's FormClosed handler.
    /// </summary>
    protected override void OnClosed(System.EventArgs e)
    {
        OnDisconnectFromCore();

        if (atxt == this && ftxt != null)
        {
            ftxt.Close();
        }

        if (LayoutPanel != null)
        {
            LayoutPanel.Dispose();
        }
        if (linkingManagerHost != null)
        {
            linkingManagerHost.RemoveLinkingPanel(this);
        }
        if (pnl == this)
        {
            if (fnd != null)
            {
                if (!pnl.Disposing)
                {
                    fnd.Close();
                }
            }
            pnl = null;
        }

        base.OnClosed(e);



    }

    /// <summary>
    /// Copies the content's parent-window state, display location and floating size into the saved
    /// fields and sets its full title to the caption. FormPosition and FormSize also raise the
    /// location and size-changed handlers.
    /// </summary>
    internal Content DockContent { get { return dockableContent; } set { dockableContent = value; if (dockableContent != null) { if (value.ParentWindowContent != null) { dockableState = dockableContent.ParentWindowContent.State; } FormPosition(value.DisplayLocation); FormSize(value.FloatingSize); value.FullTitle = visName; } } }
    /// <summary>
    /// Created lazily as a new GUID string on first read unless restored settings already supplied
    /// one.
    /// </summary>
    internal string InstanceId { get { return dockableId != null ? dockableId : (dockableId = Guid.NewGuid().ToString()); } set { dockableId = value; } }
    internal Point SavedLocation { get { return dockableFormPosition; } set { FormPosition(value); } }
    private void FormPosition(Point value)
    {
        dockableFormPosition = value;
        OnLocationChanged(new EventArgs());
    }
    internal Size SavedSize { get { return dockableFormSize; } }
    private void FormSize(Size value)
    {
        dockableFormSize = value;
        OnSizeChanged(new EventArgs());
    }
    protected internal State dockState { get { return dockableState; } set { dockableState = value; } }

    #region Panel State

    /// <summary>
    /// The add and remove accessors are synchronized so subscribers can be added or removed from
    /// other threads.
    /// </summary>
    public event PanelStateChangeHandler PanelStateChangedEvent
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add { onPanelStateChanged += value; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove { onPanelStateChanged -= value; }
    }

    protected virtual void OnPanelStateChangedEvent(PanelState prevState, PanelState newState)
    {
        if (onPanelStateChanged != null)
        {
            onPanelStateChanged(this, prevState, newState);
        }
    }

    /// <summary>
    /// Unknown is ignored. The change event fires only when the value differs, but a Dockable
    /// assignment always refreshes the dockable caption, even if already Dockable. CreateParams,
    /// WndProc and ProcessCmdKey all branch on this value.
    /// </summary>
    public PanelState PanelState
    {
        get { return panelState; }
        set
        {
            if (value != PanelState.Unknown)
            {
                PanelState prevState = panelState;
                panelState = value;
                if (prevState != value)
                {
                    OnPanelStateChangedEvent(prevState, panelState);
                }
                if (value == PanelState.Dockable)
                {
                    if (isRenamed)
                    {
                        SetVisNameDockableCaption(VisName);
                    }
                    else
                    {
                        SetVisNameDockableCaption(MenuName);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Setting true switches to FloatingDialog unless the state is still Unknown, and clears bits
    /// 2, 4, 8, 16 and 32 (62) from the set-visible mask. Setting false changes no state or
    /// buttons. The menu is rebuilt either way.
    /// </summary>
    public bool FixedDialog
    {
        get { return fixedDialog; }
        set
        {
            fixedDialog = value;

            if (fixedDialog)
            {
                if (PanelState != PanelState.Unknown)
                {
                    PanelState = PanelState.FloatingDialog;
                }

                titleToolStrip.SetVisibleButtons &= ~62;
            }
            CreateMenu(this.ContextMenuStrip);
        }
    }

    /// <summary>
    /// Locks the form to its current size by making minimum and maximum equal, and clears the same
    /// buttons as FixedDialog. Setting false leaves the limits in place.
    /// </summary>
    public bool FixedSize
    {
        get { return fixedSize; }
        set
        {
            fixedSize = value;
            if (value)
            {
                MinimumSize = Size;
                MaximumSize = Size;
                titleToolStrip.SetVisibleButtons &= ~62;
            }
        }
    }

    /// <summary>
    /// Clears mask 63, the same buttons as FixedDialog plus bit 1. Setting false restores none of
    /// them.
    /// </summary>
    public bool FixedWorkSpace
    {
        get { return fixedWorkSpace; }
        set
        {
            fixedWorkSpace = value;
            if (value)
            {
                titleToolStrip.SetVisibleButtons &= ~63;
            }

        }
    }

    internal DockingWorkspace LinkingManagerHost
    {
        get { return linkingManagerHost; }
        set
        {
            if (linkingManagerHost != null)
            {
                linkingManagerHost.UnloadWorkSpaceEvent -= new EventHandler(panelManager_UnloadWorkSpaceEvent);
            }


            linkingManagerHost = value;

            if (linkingManagerHost != null)
            {
                linkingManagerHost.UnloadWorkSpaceEvent += new EventHandler(panelManager_UnloadWorkSpaceEvent);
            }

        }
    }

    /// <summary>
    /// Workspace hosts call these notify wrappers. Subclasses override the protected hooks, which
    /// are empty here.
    /// </summary>
    internal void NotifyWorkSpaceLoad()
    {
        OnWorkSpaceLoad();
    }

    protected virtual void OnWorkSpaceLoad()
    {

    }

    internal void NotifyWorkSpaceSaved()
    {
        OnWorkSpaceSaved();
    }

    protected virtual void OnWorkSpaceSaved()
    {

    }

    internal void NotifyBeforeWorkSpaceSaved()
    {
        OnBeforeWorkSpaceSaved();
    }

    protected virtual void OnBeforeWorkSpaceSaved()
    {

    }

    #endregion


    /// <summary>
    /// Recurses into children first, then adds or removes c_MouseDown on c itself. Calling it twice
    /// with true subscribes the handler twice on each control.
    /// </summary>
    public virtual void SetFocuseClickOnEachControl(Control c, bool setUnset)
    {
        for (int i = 0; i < c.Controls.Count; i++)
        {
            SetFocuseClickOnEachControl(c.Controls[i], setUnset);
        }
        if (setUnset)
        {
            c.MouseDown += new MouseEventHandler(c_MouseDown);
        }
        else
        {
            c.MouseDown -= new MouseEventHandler(c_MouseDown);
        }
    }


   public virtual Control MainPanelRoomer { get { return null; } }

    /// <summary>
    /// Re-localises the layout, menu and title. The shared dialogs are re-localised only when this
    /// panel owns them. The caption is reset from resources unless the panel was renamed.
    /// </summary>
    public virtual void Localize(string locale)
    {
        if (LayoutPanel != null)
        {
            LayoutPanel.Localize(locale);
        }
        if (ContextMenuStrip != null)
        {
            GuiCore.LocalizeMenu(ContextMenuStrip.Items, locale);
        }
        if (titleToolStrip != null)
        {
            titleToolStrip.Localize(locale);
        }

        if (fnd != null)
        {
            if (pnl == this)
            {
                fnd.Localize(locale);
                fnd.Text = fnd.Text + string.Format(StringTable.DecodeText31156Len14(), VisName);
            }
        }

        if (ftxt != null)
        {
            if (atxt == this)
            {
                ftxt.Localize(locale);
                ftxt.Text = ftxt.Text + string.Format(StringTable.DecodeText31156Len14(), VisName);
            }
        }

        if (!isRenamed)
        {
            VisName = ResourceConverter.GetString(this.ToString());
        }

    }

    /// <summary>
    /// Builds help arguments from a resource string and the panel's type name and dispatches them
    /// as an action. F1 reaches this through ProcessCommandKey.
    /// </summary>
    protected virtual void OnHelpRequest()
    {
        string a = ResourceConverter.GetString(StringTable.LoadText088());
        string b = this.ToString();

        ResourceConverter.DoAction(this, StringTable.LoadText082(), new GetHelpArgs(this, a, b));
    }

        public virtual ICloneable SpecialSettings { get { return null; } set { } }

        public virtual ICloneable Parameters { get { return null; } set { } }

        /// <summary>
        /// Only PanelSettings instances are accepted; the Settings setter ignores anything else.
        /// </summary>
        public virtual bool CheckSettings(ICloneable settings)
        {
            return settings is PanelSettings;
        }

        /// <summary>
        /// Takes a fresh snapshot on each read, including geometry, state, link code, symbol,
        /// header mode and, when present, the layout's own settings. InstanceId is created here if
        /// the panel has none.
        /// </summary>
        public virtual ICloneable Settings
        {
            get
            {
                PanelSettings s = new PanelSettings();
                s.SetPanelId(ToString());
                s.SetSpecialSettings(SpecialSettings);
                s.SetTop(Top);
                s.SetLeft(Left);
                s.SetHeight(Height);
                s.SetWidth(Width);
                s.SetRenamed(isRenamed);
                s.SetVisName(visName);
                s.SetInstanceId(InstanceId);
                s.SetWindowState((int)WindowState);
                s.SetPanelState((int)PanelState);
                s.SetLinkCode(LinkCode);
                s.SetSymbol(FSymbol);
                s.SetThinHeader(ThinHeader);
                if (LayoutPanel != null)
                {
                    s.SetLayoutSettings(LayoutPanel.Settings);
                }
                return s;
            }
            // SpecialSettings is restored first. The caption comes from the settings only for
            // renamed panels. A null link code or symbol falls back to the default code or an
            // empty string. Window state is applied again at the end, and saved bounds are applied
            // only for the Normal state.
            set
            {

                PanelSettings s = value as PanelSettings;

                if (s != null)
                {
                    SpecialSettings = s.GetSpecialSettings();

                    s.GetTop();
                    s.GetLeft();
                    s.GetHeight();
                    s.GetWidth();
                    isRenamed = s.GetRenamed();
                    if (isRenamed)
                    {
                        VisName = s.GetVisName();
                    }
                    dockableId = s.GetInstanceId();
                    WindowState = (FormWindowState)s.GetWindowState();
                    PanelState = (core.PanelState)s.GetPanelState();
                    if (s.GetLinkCode() != null)
                    {
                        LinkCode = s.GetLinkCode();
                    }
                    else
                    {
                        LinkCode = StringTable.LoadText337();
                    }
                    if (s.GetSymbol() != null)
                    {
                        FSymbol = s.GetSymbol();
                    }
                    else
                    {
                        FSymbol = "";
                    }

                    ThinHeader = s.GetThinHeader();

                    if (LayoutPanel != null)
                    {
                        LayoutPanel.Settings = s.GetLayoutSettings();
                    }

                    if (s.GetWindowState() == (int)FormWindowState.Maximized)
                    {
                        WindowState = FormWindowState.Maximized;
                    }
                    else if (s.GetWindowState() == (int)FormWindowState.Minimized)
                    {
                        WindowState = FormWindowState.Minimized;
                    }
                    else
                    {
                        WindowState = FormWindowState.Normal;
                        StartPosition = FormStartPosition.Manual; // a restored panel keeps its saved place when shown
                        Top = s.GetTop();
                        Left = s.GetLeft();
                        Width = s.GetWidth();
                        Height = s.GetHeight();
                    }

                }

            }
        }

        /// <summary>
        /// Handles only the non-client paint message. It draws an 8-pixel grey rectangle starting
        /// one pixel outside the window and marks the message handled. The DC is released after the
        /// Graphics object is disposed.
        /// </summary>
        public void DrawBorder(ref Message message)
        {
            if (message.Msg == WM_NCPAINT)
            {
                IntPtr dc = User32.GetDCEx(message.HWnd, IntPtr.Zero, 0x01 | 0x02 | 0x10);
                if (dc != IntPtr.Zero)
                {
                    using (Graphics g = Graphics.FromHdc(dc))
                    {
                        Color c = Color.FromArgb(61, 61, 61);
                        Pen p = new Pen(c, 8f);
                        g.DrawRectangle(p, -1, -1, Width + 2, Height + 2);
                        p.Dispose();
                        message.Result = (IntPtr)1;
                    }
                    User32.ReleaseDC(message.HWnd, dc);
                }
            }

        }

        
    /// <summary>
    /// Under visual style 6, when the panel is not Dockable, the non-client paint message skips the
    /// base handler so the default frame is not painted, and DrawBorder paints a custom one.
    /// DrawBorder is called for every message but acts only on that paint message.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
        if (this.Style == (VisualStyle)6 && PanelState != core.PanelState.Dockable)
        {
            if (m.Msg != WM_NCPAINT)
            {
                base.WndProc(ref m);
            }
            DrawBorder(ref m);
        }
        else
        {

            base.WndProc(ref m);
        }
    }

    /// <summary>
    /// Repaints the window only after its handle exists, and ignores any exception from the redraw.
    /// </summary>
    void UpdateStyles()
    {
        try
        {
            if (this.IsHandleCreated)
            {
                User32.RedrawWindow(Handle, IntPtr.Zero, IntPtr.Zero, 0x01 | 0x100 | 0x400);
            }
        }
        catch (Exception) { }
    }

    /// <summary>
    /// Only floating dialogs and panels whose state is still Unknown run their own command keys.
    /// When no key matches, ProcessCommandKey returns false and the base handler is not consulted.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (panelState == PanelState.FloatingDialog || panelState == PanelState.Unknown)
        {
            return ProcessCommandKey(ref msg, keyData);
        }
        else
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

    }


    /// <summary>
    /// Acts only on key-down messages, comparing the whole keyData, including modifiers, with each
    /// configured shortcut. The state-switch keys act only when the matching title button bit is
    /// both visible and enabled. The size-by-content key falls through and returns false.
    /// </summary>
    public virtual bool ProcessCommandKey(ref Message msg, Keys keyData)
    {
        if (msg.Msg == (int)WinMessages.WM_KEYDOWN || msg.Msg == (int)WinMessages.WM_SYSKEYDOWN)
        {
            int k = (int)keyData;

            if (k == (int)Keys.F1)
            {
                OnHelpRequest();
                return true;
            }
            else if (k == HotKeySet.ShortcutTable.hotKeyThree.IntShortcut)
            {
                ThinHeader = !ThinHeader;
                return true;
            }
            else if (k == HotKeySet.ShortcutTable.hotKeyFour.IntShortcut)
            {
                int val = titleToolStrip.VisibleButtons;
                val &= 8;
                int val1 = titleToolStrip.EnabledButtons;
                val1 &= 8;
                if (val > 0 && val1 > 0)
                {
                    if (PanelState != PanelState.FloatingDialog)
                    {
                        PanelState = PanelState.FloatingDialog;
                    }
                    return true;
                }
            }
            else if (k == HotKeySet.ShortcutTable.hotKeyFifteen.IntShortcut)
            {
                OnSetSizeByContent(this, EventArgs.Empty);

            }
            else if (k == HotKeySet.ShortcutTable.hotKeyFive.IntShortcut)
            {
                int val = titleToolStrip.VisibleButtons;
                val &= 32;
                int val1 = titleToolStrip.EnabledButtons;
                val1 &= 32;
                if (val > 0 && val1 > 0)
                {
                    if (PanelState != PanelState.Dockable)
                    {
                        PanelState = PanelState.Dockable;
                    }
                    return true;
                }
            }
            else if (k == HotKeySet.ShortcutTable.hotKeySix.IntShortcut)
            {
                int val = titleToolStrip.VisibleButtons;
                val &= 16;
                int val1 = titleToolStrip.EnabledButtons;
                val1 &= 16;
                if (val > 0 && val1 > 0)
                {
                    if (PanelState != PanelState.Normal)
                    {
                        PanelState = PanelState.Normal;
                    }
                    return true;
                }
            }
            else if (k == HotKeySet.ShortcutTable.hotKeySeven.IntShortcut)
            {
                OnFilterMenuFind(this, EventArgs.Empty);
                return true;
            }
            else if (k == HotKeySet.ShortcutTable.hotKeyEight.IntShortcut)
            {

                OnSwitchFilter(this, EventArgs.Empty);
                return true;
            }
            else if (k == HotKeySet.ShortcutTable.hotKeyNine.IntShortcut)
            {

                OnGroupItems(this, EventArgs.Empty);
                return true;
            }
            else if (k == HotKeySet.ShortcutTable.hotKeyTen.IntShortcut)
            {
                OnViewMenuTotalRows(this, EventArgs.Empty);
                return true;
            }
            else if (k == HotKeySet.ShortcutTable.hotKeyThirteen.IntShortcut)
            {
                int val = titleToolStrip.VisibleButtons;
                val &= 6;
                int val1 = titleToolStrip.EnabledButtons;
                val1 &= 6;
                if (val > 0 && val1 > 0)
                {
                    // Maximise toggle: when the state has not moved since the last resize, Normal
                    // becomes Maximized and any other state becomes Normal. Otherwise it returns
                    // to the state recorded at the last resize. Minimized with an unchanged record
                    // therefore goes to Normal.
                    if (WindowState == prevWindowState)
                    {
                        if (WindowState != FormWindowState.Normal)
                        {
                            WindowState = FormWindowState.Normal;
                        }
                        else
                        {
                            WindowState = FormWindowState.Maximized;
                        }

                    }
                    else
                    {
                        WindowState = prevWindowState;
                    }

                }
                return true;
            }
            else if (k == HotKeySet.ShortcutTable.hotKeyFourteen.IntShortcut)
            {

                // A new-order action is sent even with no selection, then with null instrument and
                // account.
                ITableItem item = SelectedItem;
                NewOrderArgs na = null;
                if (item != null)
                {
                    na = new NewOrderArgs(item.Instrument, item.Account);
                }
                else
                {
                    na = new NewOrderArgs(null, null);
                }
                GuiCore.DoAction(this, guicore.ResId.NewOrder, na);
                return true;
            }
            else if (k == HotKeySet.ShortcutTable.hotKeyTwelve.IntShortcut)
            {
                // Opens the settings editor only if the settings menu item exists and is enabled,
                // but reports the key as handled in every case.
                ToolStripMenuItem mi = GuiCore.GetMenuCommandById(this.ContextMenuStrip.Items, StringTable.LoadText347());
                if (mi != null&&mi.Enabled)
                {
                    OnViewMenuSettings(mi, EventArgs.Empty);
                }
                return true;
            }
        }
        return false;
    }

  

 
}

}
