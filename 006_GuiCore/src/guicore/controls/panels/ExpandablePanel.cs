/*
 * A user control with a title bar and a content panel that collapses to just its header and
 * expands back to saved bounds. Clicking or double-clicking the title toggles Expanded. That
 * raises a cancellable before-event, resizes through DoExpand or DoCollapse, raises the
 * after-event and then updates the arrow. The Dock setter puts the title bar on the edge matching
 * the dock, or the opposite edge when ReversedHeader is set, and recomputes the arrow.
 * expandedBounds keeps the location and size to restore; SetHeight, SetWidth and PanelSize use it
 * while the panel is collapsed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Controls ;
using Crownwood.DotNetMagic.Common;

using interfaces;
using App.Forms;

namespace guicore.controls.panels
{
	public class ExpandablePanel : UserControl, ILocalizable
	{
        private System.ComponentModel.Container components;
        protected TitleBar titleBar1;
        protected System.Windows.Forms.Panel panel;

        /// <summary>
        /// The colours do not depend on value: both backgrounds take ToolStripGradientMiddle from
        /// the global toolstrip renderer when it is a professional renderer, else the system
        /// Control colour.
        /// </summary>
        public virtual Crownwood.DotNetMagic.Common.VisualStyle Style
        {
            get { return titleBar1.Style; }
            set 
            {
                titleBar1.Style = value;
                ToolStripProfessionalRenderer toolStripRenderer = ToolStripManager.Renderer as ToolStripProfessionalRenderer;
                if (toolStripRenderer != null)
                {
                    ProfessionalColorTable colors = toolStripRenderer.ColorTable;
                    BackColor = colors.ToolStripGradientMiddle;
                    panel.BackColor = colors.ToolStripGradientMiddle;
                }
                else
                {
                    panel.BackColor = SystemColors.Control;
                    BackColor = SystemColors.Control;
                }
            }
        }

        /// <summary>
        /// Hiding the header also makes DoCollapse shrink the panel to zero instead of to the
        /// header size.
        /// </summary>
        public bool HeaderVisible
        {
            get { return visibleHeader; }
            set
            {
                visibleHeader =value;
                titleBar1.Visible = value;
                
            }
        }

        public bool ReversedHeader
        {
            get { return reversedHeader; }
            set 
            {
                if (reversedHeader!=value)
                {
                    reversedHeader = value;                    
                    // Assigning Dock to itself reruns the Dock setter, which repositions the title
                    // bar and recomputes the arrow for the new flag.
                    Dock = Dock;
                }
            }
        }

        public bool ReversedArrows
        {
            get { return reversedArrows; }
            set 
            {
                if (reversedArrows != value)
                {
                    reversedArrows = value;                    
                    // Reruns the Dock setter so SetArrows applies the new arrow direction.
                    Dock = Dock;
                }

            }
        }
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                // Only a real change acts; assigning the current value raises no events.
                if (expanded != value)
                {
                    if (value)
                    {
                        CancelEventArgs arg = new CancelEventArgs(false);
                        if (_onBeforeExpand != null)
                            _onBeforeExpand(this, arg);
                        // A cancelling handler stops here, leaving expanded, the bounds and the
                        // arrow untouched.
                        if (arg.Cancel) return;
                        DoExpand();
                        if (_onExpand != null)
                            _onExpand(this, EventArgs.Empty);
                    }
                    else
                    {
                        CancelEventArgs arg = new CancelEventArgs(false);
                        if (_onBeforeCollapse != null)
                            _onBeforeCollapse(this, arg);
                        if (arg.Cancel) return;
                        DoCollapse();
                        if (_onCollapse != null)
                            _onCollapse(this, EventArgs.Empty);

                    }
                    // expanded changes only after the after-event, so OnExpand and OnCollapse
                    // handlers still read the old Expanded value.
                    expanded = value;
                    SetArrows(value);
                }
            }
        }

        private bool visibleHeader = true;
        private bool expanded = true;

        public ExpandablePanel()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
			// Turns off automatic scaling so the sizes set here are not rescaled.
			this.AutoScaleMode = AutoScaleMode.None;


            // The starting restore bounds are the current location and the 432 by 208 size set in
            // InitializeComponent.
            expandedBounds = new Rectangle(Location, Size);
		}

		/// <summary>
		/// The panel is added before the title bar because docking is laid out from the back of the
		/// z-order, so the title bar claims its edge first and the Fill panel takes the rest.
		/// </summary>
		private void InitializeComponent()
		{
            this.titleBar1 = new TitleBar();
            this.panel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // titleBar1
            // 
            this.titleBar1.ArrowButton = Crownwood.DotNetMagic.Controls.ArrowButton.NearLeft;
            this.titleBar1.Dock = DockStyle.Top;
            this.titleBar1.Location = new System.Drawing.Point(0, 0);
            this.titleBar1.MouseOverColor = System.Drawing.Color.Empty;
            this.titleBar1.Name = StringTable.LoadText184();
            this.titleBar1.Size = new System.Drawing.Size(17, 17);
            this.titleBar1.TabIndex = 0;
            this.titleBar1.Text = StringTable.LoadText184();
            this.titleBar1.ButtonClick += new System.EventHandler(this.titleBar_Click);
            this.titleBar1.DoubleClick += new System.EventHandler(this.titleBar_Click);            
            this.titleBar1.BackColor = Color.LightGray;

            // 
            // panel
            // 
            this.panel.Dock = DockStyle.Fill;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.titleBar1);
            this.Name = StringTable.LoadText185();
            this.Size = new System.Drawing.Size(432, 208);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Handles both the arrow button click and a double-click on the title.
        /// </summary>
        private void titleBar_Click(object sender, EventArgs e)
        {
            Expanded = !Expanded;
        }

        /// <summary>
        /// The size goes to the title bar's width when docked left or right and to its height
        /// otherwise; docking Right later resets the width to 19.
        /// </summary>
        public int HeaderSize
        {
            set
            {
                if (Dock == DockStyle.Left || Dock == DockStyle.Right)
                {
                    titleBar1.Width = value;
                    return;
                }
                titleBar1.Height = value;                
            }
        }

        public Size PanelSize
        {
            get 
            {
                // Example: expanded and docked Top or Bottom, a 432 by 208 panel with a 17-pixel
                // title gives 432 by 191. Left or Right subtracts the title width instead, None or
                // Fill returns the full size, and a collapsed panel returns the size it will
                // expand to.
                return new Size(Expanded?(Dock == DockStyle.Left || Dock == DockStyle.Right)? Width - titleBar1.Width : Width : expandedBounds.Width,
                       Expanded?(Dock == DockStyle.Top || Dock == DockStyle.Bottom)? Height - titleBar1.Height : Height : expandedBounds.Height);
            }
        }

        /// <summary>
        /// While collapsed, the height is stored in expandedBounds together with the current
        /// location and applied by the next DoExpand.
        /// </summary>
        public void SetHeight(int height)
        {
            if (Expanded)
                Height = height;
            else
            {
                expandedBounds = new Rectangle(Location, new Size(expandedBounds.Width, height));
            }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

#region Dock Property
        /// <summary>
        /// Maps the panel's dock to the title bar's edge, flipped to the opposite edge when
        /// reversedHeader is set; layout is suspended so the title bar moves in one pass.
        /// </summary>
        public override DockStyle Dock
        {
            get { return base.Dock; }
            set {
                SuspendLayout();
                switch (value)
                {
                    case DockStyle.None:
                    case DockStyle.Fill:
                        titleBar1.Dock = reversedHeader ? DockStyle.Bottom : DockStyle.Top;
                        break;

                    case DockStyle.Bottom:
                        titleBar1.Dock = reversedHeader ? DockStyle.Top : DockStyle.Bottom;                        
                        break;

                    case DockStyle.Top:
                        titleBar1.Dock = reversedHeader ? DockStyle.Bottom : DockStyle.Top;                        
                        break;

                    case DockStyle.Left:
                        titleBar1.Dock = reversedHeader ? DockStyle.Right : DockStyle.Left;
                        break;

                    case DockStyle.Right:
                        titleBar1.Dock = reversedHeader ? DockStyle.Left : DockStyle.Right;
                        // Only right docking forces the title width, to 19 pixels.
                        titleBar1.Width = 19;
                        break;
                }
                ResumeLayout();
                // base.Dock is set before SetArrows because the arrow choice reads the new Dock.
                base.Dock = value;
                SetArrows(expanded);
            }
        }
#endregion
        public override string Text 
        {
            get { return titleBar1.Text; }
            set { titleBar1.Text = value; }
        }

        /// <summary>
        /// Bounds to restore on expand; saved by DoCollapse and updated by SetHeight and SetWidth
        /// while collapsed.
        /// </summary>
        Rectangle expandedBounds;

        protected virtual void DoExpand()
        {
            panel.Visible = true;
            // Restores the saved location as well as the size, so the panel returns to the
            // location captured by DoCollapse, SetHeight or SetWidth.
            SetBounds(expandedBounds.X, expandedBounds.Y, expandedBounds.Width, expandedBounds.Height);
        }

        protected virtual void DoCollapse()
        {
            // Saved before shrinking, so the restore size is the full expanded size.
            expandedBounds = new Rectangle(Location, Size);
            panel.Visible = false;

            // Example: a Top-docked panel with a 17-pixel title collapses to height 17, or to 0
            // with the header hidden; Left or Right docking shrinks the width instead.
            if (Dock == DockStyle.Left || Dock == DockStyle.Right)
                Width = HeaderVisible ? titleBar1.Width : 0;
            else
                Height = HeaderVisible ? titleBar1.Height : 0;
        }

        #region public events handlers

        private bool reversedHeader=false;
        private bool reversedArrows=false;

        /// <summary>
        /// Explicit backing delegates let the Expanded setter call the handlers directly and then
        /// check whether one cancelled.
        /// </summary>
        private CancelEventHandler _onBeforeExpand;
        public event CancelEventHandler OnBeforeExpand
        {
            add { _onBeforeExpand += value; }
            remove { _onBeforeExpand -= value; }
        }

        private EventHandler _onExpand;
        public event EventHandler OnExpand
        {
            add { _onExpand += value; }
            remove { _onExpand -= value; }
        }

        private CancelEventHandler _onBeforeCollapse;
        public event CancelEventHandler OnBeforeCollapse
        {
            add { _onBeforeCollapse += value; }
            remove { _onBeforeCollapse -= value; }
        }

        private EventHandler _onCollapse;
        public event EventHandler OnCollapse
        {
            add { _onCollapse += value; }
            remove { _onCollapse -= value; }
        }
        #endregion

        public void AddControl(Control control)
        {
            // Children go into the inner panel, so DoCollapse hides them along with it.
            panel.Controls.Add(control);
        }

        /// <summary>
        /// None and Fill get no arrow. Near arrows serve top and bottom docks and far arrows left
        /// and right. The base choice is flipped once for reversedHeader and once more when Top or
        /// Left is collapsed or Bottom or Right is expanded. Example: Top with no reversal gives
        /// NearLeft when expanded and NearRight when collapsed.
        /// </summary>
        private void SetArrows(bool expanded)
        {
            switch (Dock)
            {
                case DockStyle.None:
                case DockStyle.Fill:
                    titleBar1.ArrowButton = ArrowButton.NoButton;
                    break;

                case DockStyle.Bottom:
                    titleBar1.ArrowButton = reversedArrows ? ArrowButton.NearRight : ArrowButton.NearLeft;
                    if (reversedHeader)
                    {
                        titleBar1.ArrowButton = titleBar1.ArrowButton == ArrowButton.NearLeft? ArrowButton.NearRight : ArrowButton.NearLeft;                        
                    }
                    if (expanded)
                    {
                        titleBar1.ArrowButton = titleBar1.ArrowButton == ArrowButton.NearLeft ? ArrowButton.NearRight : ArrowButton.NearLeft;
                    }
                    break;
                case DockStyle.Top:
                     titleBar1.ArrowButton = reversedArrows ? ArrowButton.NearRight : ArrowButton.NearLeft;
                    if (reversedHeader)
                    {                        
                        titleBar1.ArrowButton = titleBar1.ArrowButton == ArrowButton.NearLeft? ArrowButton.NearRight : ArrowButton.NearLeft;                        
                    }
                    if (!expanded)
                    {
                        titleBar1.ArrowButton = titleBar1.ArrowButton == ArrowButton.NearLeft ? ArrowButton.NearRight : ArrowButton.NearLeft;
                    }
                    break;

                case DockStyle.Right:
                    titleBar1.ArrowButton = reversedArrows? ArrowButton.FarRight : ArrowButton.FarLeft;
                    if (reversedHeader)
                    {
                        titleBar1.ArrowButton = titleBar1.ArrowButton == ArrowButton.FarLeft ? ArrowButton.FarRight : ArrowButton.FarLeft;                        
                    }
                    if (expanded)
                    {
                        titleBar1.ArrowButton = titleBar1.ArrowButton == ArrowButton.FarLeft ? ArrowButton.FarRight : ArrowButton.FarLeft;
                    }                    
                    break;

                case DockStyle.Left:
                    titleBar1.ArrowButton = reversedArrows ? ArrowButton.FarRight : ArrowButton.FarLeft;
                    if (reversedHeader)
                    {
                        titleBar1.ArrowButton = titleBar1.ArrowButton == ArrowButton.FarLeft ? ArrowButton.FarRight : ArrowButton.FarLeft;                        
                    }
                    if (!expanded)
                    {
                        titleBar1.ArrowButton = titleBar1.ArrowButton == ArrowButton.FarLeft ? ArrowButton.FarRight : ArrowButton.FarLeft;
                    }                    
                    break;

            }

        }

        public void SetWidth(int width)
        {
            if (Expanded)
                Width = width;
            else
            {
                // While collapsed, the width is stored for the next expand, as SetHeight does for
                // the height.
                expandedBounds = new Rectangle(Location, new Size(width, expandedBounds.Height));
            }
        }
        #region ILocalizable Members

        /// <summary>
        /// Virtual so a subclass can supply translations; the base does nothing.
        /// </summary>
        public virtual void Localize(string locale)
        {
            
        }

        #endregion
    }    

}
