using System;
using System.Windows.Forms;

using App.Forms;
using App.Layout;

using Crownwood.DotNetMagic.Common;

using interfaces;

using utils.settings;

namespace guicore.controls.element
{
    /// <summary>
    /// Table cell.
    /// </summary>
    public abstract class Cell : UserControl, ISettable, IItemListener, IDisposable, ILocalizable
    {
        #region private members
        private bool _isExternal = false;
        private IDataCacheAccessControl _dataControl;
        private ITableItem _associatedItem;
        private VisualStyle _style = VisualStyle.IDE2005;
        private System.ComponentModel.IContainer components = null;
        #region events declaration
        /// <summary>
        /// Occurs when OnResizeBegin is occurs.
        /// </summary>
        public event EventHandler ResizeBeginEvent;
        /// <summary>
        /// Occurs when OnResizeEnd is occurs.
        /// </summary>
        public event EventHandler ResizeEndEvent;
        public event EventHandler MovingBeginEvent;
        public event EventHandler MovingEndEvent;
        public event EventHandler<CellCancelEventArgs> BeforeBeginEditCellEvent;
        public event EventHandler<CellEventArgs> AfterBeginEditCellEvent;
        public event EventHandler<CellCancelEventArgs> BeforeEndEditCellEvent;
        public event EventHandler<CellCancelEventArgs> AfterEndEditCellEvent;
        public event EventHandler<KeyEventArgs> CellKeyDownEvent;
        public event EventHandler<CellSelectedEventArgs> SelectCellEvent;
        public event EventHandler<CellCancelEventArgs> CloseCellEvent;
        #endregion
        private bool _isResizing = false;
        private bool _allowMoving = true;
        private bool _selected;
        /// <summary>
        /// Whether resizing of the cell is allowed
        /// </summary>
        private bool _isResizingSetting = true;

        /// <summary>
        /// The size of the user control Cell last recorded at OnPaint() method execution of the very Cell object.
        /// Is used for internal WinForm use
        /// </summary>
        private System.Drawing.Size _mySize = System.Drawing.Size.Empty;
        #endregion
        #region custom methods
        /// <summary>
        /// Occurs when the editing is completed
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnAfterEndEditCell(CellCancelEventArgs e)
        {
            if (AfterEndEditCellEvent != null)
            {
                AfterEndEditCellEvent(this, e);
            }
        }
        /// <summary>
        /// Occurs before the editing is starting
        /// </summary>
        protected virtual void OnBeforeBeginEditCell(CellCancelEventArgs e)
        {
            if (BeforeBeginEditCellEvent != null)
            {
                BeforeBeginEditCellEvent(this, e);
            }
        }
        /// <summary>
        /// Occurs after the editing is started
        /// </summary>
        protected virtual void OnAfterBeginEditCell(CellEventArgs e)
        {
            if (AfterBeginEditCellEvent != null)
            {
                AfterBeginEditCellEvent(this, e);
            }
        }
        /// <summary>
        /// Occurs before the editing is completed
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnBeforeEndEditCell(CellCancelEventArgs e)
        {
            if (BeforeEndEditCellEvent != null)
            {
                BeforeEndEditCellEvent(this, e);
            }
        }
        /// <summary>
        /// Occurs when key down is occured
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnCellKeyDownEvent(KeyEventArgs e)
        {
            if (CellKeyDownEvent != null)
            {
                CellKeyDownEvent(this, e);
            }
        }
        /// <summary>
        /// Raise "SelectCell" event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSelectCell(CellSelectedEventArgs e)
        {
            if (SelectCellEvent != null)
            {
                SelectCellEvent(this, e);
            }
        }
        /// <summary>
        /// Raise "CloseCell" event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnCloseCell(CellCancelEventArgs e)
        {
            if (CloseCellEvent != null)
            {
                CloseCellEvent(this, e);
            }
        }

        /// <summary>
        /// Check whether settings are correct or not
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public virtual bool CheckSettings(ICloneable settings)
        {
            return settings is CloneableSettings2;
        }
        #endregion
        #region protected memebers
        /// <summary>
        /// Dispatch resize begin event
        ///</summary>
        protected virtual void OnResizeBegin(System.EventArgs e)
        {
            if (ResizeBeginEvent != null)
            {
                ResizeBeginEvent(this, e);
            }
        }
        /// <summary>
        /// Dispatch resize end event
        ///</summary>
        protected virtual void OnResizeEnd(System.EventArgs e)
        {
            if (ResizeEndEvent != null)
            {
                ResizeEndEvent(this, e);
            }
        }
        /// <summary>
        /// Dispatch moving begin event.
        ///</summary>
        protected virtual void OnMovingBegin(System.EventArgs e)
        {
            if (MovingBeginEvent != null)
            {
                MovingBeginEvent(this, e);
            }
        }
        /// <summary>
        /// Dispatch moving end event.
        ///</summary>
        protected virtual void OnMovingEnd(System.EventArgs e)
        {
            if (MovingEndEvent != null)
            {
                MovingEndEvent(this, e);
            }
        }
        /// <summary>
        /// Mouse down event handler.
        ///</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.BringToFront();

            this.OnMouseResizeStart(e.X, e.Y);
            if (e.Button == MouseButtons.Left)
                Selected = true;
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Mouse move event handler.
        ///</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!this.OnMouseResize(e.X, e.Y))
            {
                if (this._allowMoving)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        this.OnMouseMoveDragStart();
                    }
                }
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Moves the cell to the new area
        /// </summary>
        private void OnMouseMoveDragStart()
        {
            utils.win32.User32.ReleaseCapture();
            utils.win32.User32.SendMessage(this.Handle, 0xa1, 2, 0);
        }
        /// <summary>
        /// Mouse up event handler.
        ///</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.OnMouseResizeEnd();
            base.OnMouseUp(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            OnMouseResizeEnd();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            OnMouseResizeEnd();
            base.OnMouseLeave(e);
        }
        #endregion
        #region property style
        public virtual VisualStyle Style
        {
            get
            {
                return _style;
            }
            set
            {
                _style = value;
            }
        }
        #endregion
        #region property rows and cols of table
        internal int Row
        {
            get
            {
                return _xpos;
            }
            set
            {
                _xpos = value;
            }
        }
        internal int Column
        {
            get
            {
                return _ypos;
            }
            set
            {
                _ypos = value;
            }
        }
        #endregion
        #region private members
        /// <summary>
        /// Additional knowlede about User Control position in the core paint loop
        ///</summary>
        private int _xpos = -1;
        /// <summary>
        /// Additional knowlede about User Control position in the core paint loop
        ///</summary>
        private int _ypos = -1;
        #endregion
        #region public methods
        /// <summary>
        /// Default constructor
        /// </summary>
        public Cell() : base()
        {
            this.AllowDrop = true;
        }

        /// <summary>
        /// Default ctor 
        /// </summary>
        /// <param name="associatedItem">Item to which the cell is tied. It must be IItemDisplay or ITableItem</param>
        /// <param name="dataControl">Data management control</param>
        public Cell(ITableItem associatedItem, IDataCacheAccessControl dataControl)
        {
            _dataControl = dataControl;
            _associatedItem = associatedItem;
            InitializeComponent();
            MinimumSize = new System.Drawing.Size(100, 100);
            MaximumSize = new System.Drawing.Size(300, 300);
            AutoScaleMode = AutoScaleMode.None;
            AllowDrop = true;
            DoubleBuffered = true;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

		public abstract void UpdateItem(ITableItem item);
		public abstract void UpdateWholeItem(ITableItem item);
	
        /// <summary>
        /// Gets a trade action of the cell (For example, on double click)
        /// </summary>
        /// <param name="commandId">Get this when <see cref="ParamEventArgs.HasResult">.HasResult</see> returned.</param>
        /// <returns>A object containing event parameters and actions if available, or NULL</returns>
        public virtual ParamEventArgs GetTradeAction(out string commandId)
        {
            commandId = null;
            return null;
        }

        /// <summary>
        /// Default cell size
        /// </summary>
        public virtual System.Drawing.Size DefaultCellSize
        {
            get
            {
                return new System.Drawing.Size(150, 130);
            }
        }
        #region Resize
        /// <summary>
        /// The method dinamically changes the cell's size 
        /// but does not guarantee that it will be placed within its parent container visible aerea
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            if (this._mySize != this.Size)
            {
                this.PerformCellLayout();
                this.Refresh();
            }
        }

        /// <summary>
        /// Checking the hit of the mouse x and y coordinate into the area of resizing. 
        ///</summary>
        protected virtual bool IsResizePointHit(int x, int y)
        {
            return this.Width - x <= 20 && !(this.Height - y > 20);
        }

        /// <summary>
        /// The method actually resizes the cell
        /// but does not guarantee that it will be placed within its parent container visible aerea
        /// </summary>
        protected virtual void DoResize(int width, int height)
        {
            this.Size = new System.Drawing.Size(width, height);
        }

        /// <summary>
        /// Drag operation start handler. If the start mouse down is on the cell corner - and AllowResizing property is true then it will 
        /// resize the whole cell if the end mouse down is performed on a specified cell corner area and there is enough space for the cell
        ///</summary>
        private bool OnMouseResizeStart(int mouseX, int mouseY)
        {
            if (this._isResizingSetting)
            {
                if (this.IsResizePointHit(mouseX, mouseY))
                {
                    this._isResizing = true;
                    this.OnResizeBegin(System.EventArgs.Empty);
                }
                return this._isResizing;
            }

            this._isResizing = false;
            return false;
        }

        /// <summary>
        /// On mouse move handler 
        /// </summary>
        private bool OnMouseResize(int mouseX, int mouseY)
        {
            //Test the validity of the resize -  if there is space in the parent window for it.
            if (this.Parent != null)
            {
                System.Drawing.Size ParentSize = this.Parent.Size;
                System.Drawing.Point NewCellFinalLocation = this.Location;
                if (NewCellFinalLocation.X + mouseX >= ParentSize.Width - 10 || this.Location.Y + mouseY >= ParentSize.Height - 10)
                    return this._isResizing;
            }

            if (this._isResizingSetting)
            {
                //Change the mouse cursor shape near the corner of the cell
                if (IsResizePointHit(mouseX, mouseY))
                {
                    this.Cursor = Cursors.SizeNWSE;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }

                if (this._isResizing)
                {
                    this.DoResize(mouseX, mouseY);
                }
                return this._isResizing;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// On mouse up handler 
        /// </summary>
        private void OnMouseResizeEnd()
        {
            if (this._isResizingSetting)
            {
                if (this._isResizing)
                {
                    this._isResizing = false;
                    this.OnResizeEnd(System.EventArgs.Empty);
                }
            }
            else
            {
                this._isResizing = false;
            }
        }
        #endregion

        /// <summary>
        /// Occurs the Paint event.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            //Reset the saved cell size
            this._mySize = this.Size;
            //Make the base Paint event
            base.OnPaint(e);
        }

        /// <summary>
        /// PerformCellLayout contents only need to be executed if the cell Size has been changed
        /// This method  is intended to be override in the descendand class. Each overrided method must first of all call it's parent method class at the first line!
        /// </summary>
        protected virtual void PerformCellLayout()
        {
            this._mySize = this.Size;
        }
        #region Editing widgets
		/// <summary>
        /// Start the editing mode
		/// </summary>
		public virtual void BeginEdit()
		{
            //This methods depend on the parent cell.
        }
        /// <summary>
        /// Complete the editing operations
        /// </summary>
        /// <param name="apply">Whether save new setups or not.</param>
        public virtual void EndEdit(bool apply)
		{
            
        }
        public virtual void SetSelected(bool value)
        {
            if (!_isExternal)
            {
                _selected = value;
                if (value)
                {
                    BorderStyle = BorderStyle.Fixed3D;
                }
                else
                {
                    BorderStyle = BorderStyle.FixedSingle;
                }
            }
            else
            {
                BorderStyle = BorderStyle.None;
                _selected = false;
            }
            Refresh();
        }

        #region ILocalizable Members

        /// <summary>
        /// Localize strings in cell
        /// </summary>
        public virtual void Localize(string locale)
        {
        }
        #endregion
        #endregion
        #region properties
        public bool AllowResizing
        {
            get
            {
                return this._isResizingSetting;
            }
            set
            {
                this._isResizingSetting = value;
            }
        }
        public bool AllowMoving
        {
            get
            {
                return this._allowMoving;
            }
            set
            {
                this._allowMoving = value;
            }
        }
        public virtual bool IsEditing
        {
            get
            {
                return false;
            }
        }
        public virtual System.ICloneable Visual
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        public virtual System.ICloneable Colors
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        public virtual System.ICloneable Settings
        {
            get
            {
                CloneableSettings2 settings = new CloneableSettings2();
                settings.Visual = this.Visual;
                settings.Colors = this.Colors;
                return settings;
            }
            set
            {
                CloneableSettings2 settings = value as CloneableSettings2;
                if (settings != null)
                {
                    this.Colors = settings.Colors;
                    this.Visual = settings.Visual;
                }
            }
        }
        /// <summary>
        /// External allow using this user control
        /// </summary>
        public virtual bool ExternalUsing
        {
            get
            {
                return _isExternal;
            }
            set
            {
                _isExternal = value;
                if (_isExternal)
                {
                    BorderStyle = BorderStyle.None;
                }
                else
                {
                    if (Selected)
                    {
                        BorderStyle = BorderStyle.Fixed3D;
                    }
                    else
                    {
                        BorderStyle = BorderStyle.FixedSingle;
                    }
                }
            }
        }

        /// <summary>
        /// Access control
        /// </summary>
        public IDataCacheAccessControl DataControl
        {
            get
            {
                return _dataControl;
            }
        }

        /// <summary>
        /// Cell's account
        /// </summary>
        public virtual core.data.Account Account
        {
            get
            {
                if (_associatedItem == null)
                {
                    return null;
                }
                return _associatedItem.Account;
            }
        }

        /// <summary>
        /// Cell's instrument
        /// </summary>
        public virtual core.data.Instrument Instrument
        {
            get
            {
                if (_associatedItem == null)
                {
                    return null;
                }
                return _associatedItem.Instrument;
            }
        }

        /// <summary>
        /// Item of the cell
        /// </summary>
        public ITableItem Item
        {
            get
            {
                return _associatedItem;
            }
        }

        /// <summary>
        /// Gets or sets whether the cell is selected
        /// </summary>
        public virtual bool Selected
        {
            get
            {
                return this._selected;
            }
            set
            {
                CellSelectedEventArgs eventArgs = new CellSelectedEventArgs(this, value);
                this.OnSelectCell(eventArgs);
                if (!eventArgs.Cancel)
                {
                    this.SetSelected(value);
                }
            }
        }
        #endregion
        #region Dispose
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (_associatedItem != null)
			{
				_associatedItem.removeItemListener(this);
			}

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = StringTable.DecodeText156Len8();
            this.Size = new System.Drawing.Size(153, 128);
            this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion
}
