/*
 * Shows instruments in a tree grouped under their instrument types and lets the user find, select,
 * drag and confirm instruments. LoadCache builds the tree from a data cache's flat instrument
 * list, and the Add and Remove methods patch it later by walking the tree recursively. Each node's
 * Tag holds an Instrument, an InstrumentType, or, for a cache root, the cache itself; lookups and
 * drags act only on Instrument tags. The filter box selects every instrument whose name matches,
 * and a small menu lets the user untick single matches. The OK and Cancel buttons, and a
 * double-click on an instrument, are passed on to subscribers through the two events.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using core;
using core.interfaces;
using core.data;
using guicore.interfaces;
using controls.element;
using utils;
using utils.resources;
using interfaces;
using App.Forms;

namespace guicore.controls.element
{
	public class InstrLookup : UserControl, ILocalizable
	{

        #region  Fields 

        /// <summary>
        /// Starts true, which matches the designer layout where the OK/Cancel panel and BTFindPar
        /// are shown. The setter relies on this to know which width change to make.
        /// </summary>
        private bool useAsLookup = true;
        private SessionSettings settings;
        private Crownwood.DotNetMagic.Common.VisualStyle _style;
        /// <summary>
        /// Backing delegate for OnOkButtonClick. The OK button and a double-click on an instrument
        /// node both raise it.
        /// </summary>
        private System.EventHandler _okButtonClick;
        private System.EventHandler _cancelButtonClick;

        #endregion

        #region Components

        private System.ComponentModel.IContainer components;
        public TreeControl treeView1;
        private System.Windows.Forms.TextBox TBFilter;
        private MyButton btCancel;
        private MyButton btOK;
        private MyButton BTFind;
        private MyButton BTFindPar;
        private System.Windows.Forms.Panel OKCancelPanel;
        private System.Windows.Forms.Panel SearchPanel;
        /// <summary>
        /// Built once here. Its items are cleared and rebuilt on every click of BTFindPar.
        /// </summary>
        private MultyClickContextMenuStrip BTFindParMenu = new MultyClickContextMenuStrip();

        #endregion


        #region .ctors

        /// <summary>
        /// Runs after InitializeComponent because treeView1 only exists once that call returns.
        /// MultiSelect is needed because a search can select many matching nodes at once.
        /// </summary>
        public InstrLookup()
		{
			// This call is required by the Windows.Forms Designer.
            InitializeComponent();
        
            treeView1.VerticalScrollbar = Crownwood.DotNetMagic.Controls.ScrollVisibility.Auto;
            treeView1.HorizontalScrollbar = Crownwood.DotNetMagic.Controls.ScrollVisibility.Never;
            treeView1.SetTreeControlStyle(Crownwood.DotNetMagic.Controls.TreeControlStyles.ExplorerItems);
            treeView1.LabelEdit = false;
            treeView1.NodeDrag += new StartDragEventHandler(treeView1_NodeDrag);
            treeView1.OnNodeDoubleClickEvent += new EventHandler<NodeArgs>(treeView1_OnNodeDoubleClickEvent);
            treeView1.SelectMode = Crownwood.DotNetMagic.Controls.SelectMode.MultiSelect;
        }


        /// <summary>
        /// Only a node tagged with an Instrument counts as a choice, so double-clicking a type node
        /// does nothing. The tree is passed on as sender and the NodeArgs as the event data.
        /// </summary>
        void treeView1_OnNodeDoubleClickEvent(object sender, NodeArgs e)
        {
            Instrument ins = e.Node.Tag as Instrument;
            if (ins != null && _okButtonClick != null)
            {
                _okButtonClick(sender, e);
            }
        }

        /// <summary>
        /// Only instrument nodes get a drag payload: the instrument is wrapped in an ItemWrapper
        /// inside a one-item DraggedArgs. For type and cache nodes, e.Object is left as it was.
        /// </summary>
        private void treeView1_NodeDrag(TreeControl sender, StartDragEventArgs e)
        {
            Instrument ins = e.Node.Tag as Instrument;
            if (ins != null)
            {
                ItemWrapper item = new ItemWrapper(ins);
                DraggedArgs args = new DraggedArgs(new object[] { item }, 0, 0, 0);
                e.Object = args;
            }
        }




        /// <summary>
        /// Maps each visual style to a tree style, and several styles share one; for example, IDE
        /// gets the Office2003 look. A style not listed leaves the tree's current look unchanged.
        /// The style is then pushed to each direct child control. TBFilter is styled separately
        /// because it sits inside SearchPanel rather than directly in Controls.
        /// </summary>
        public Crownwood.DotNetMagic.Common.VisualStyle Style
        {
            get { return _style; }
            set
            {
                _style = value;
                switch (value)
                {
                    case Crownwood.DotNetMagic.Common.VisualStyle.Office2003:
                        treeView1.SetTreeControlStyle(Crownwood.DotNetMagic.Controls.TreeControlStyles.Office2003);
                        break;
                    case Crownwood.DotNetMagic.Common.VisualStyle.IDE:
                        treeView1.SetTreeControlStyle(Crownwood.DotNetMagic.Controls.TreeControlStyles.Office2003);
                        break;
                    case Crownwood.DotNetMagic.Common.VisualStyle.Whidbey:
                        treeView1.SetTreeControlStyle(Crownwood.DotNetMagic.Controls.TreeControlStyles.Whidbey);
                        break;
                    case Crownwood.DotNetMagic.Common.VisualStyle.OneNote:
                        treeView1.SetTreeControlStyle(Crownwood.DotNetMagic.Controls.TreeControlStyles.ExplorerMediaPanel);
                        break;
                    case Crownwood.DotNetMagic.Common.VisualStyle.IDE2005:
                        treeView1.SetTreeControlStyle(Crownwood.DotNetMagic.Controls.TreeControlStyles.ExplorerThemed);
                        break;
                    case Crownwood.DotNetMagic.Common.VisualStyle.InfoCenter:
                        treeView1.SetTreeControlStyle(Crownwood.DotNetMagic.Controls.TreeControlStyles.ExplorerThemed);
                        break;
                    case Crownwood.DotNetMagic.Common.VisualStyle.Plain:
                        treeView1.SetTreeControlStyle(Crownwood.DotNetMagic.Controls.TreeControlStyles.Standard);
                        break;
                }

                foreach (Control c in Controls)
                    StyledForm.ApplyStyleToControl(c, value);
                StyledForm.ApplyStyleToControl(TBFilter, value);
            }
        }

        /// <summary>
        /// The XOR lets only a real change through, so setting the same value twice never adjusts
        /// the width twice. Hiding BTFindPar widens TBFilter by that button's width, and showing it
        /// narrows TBFilter again. With the designer sizes, 238 + 15 gives a 253-wide box when the
        /// button is hidden.
        /// </summary>
        public bool UseAsLookup
        {
            get { return useAsLookup; }
            set
            {
                if (useAsLookup ^ value)
                {
                    useAsLookup = value;
                    if (value)
                    {
                        OKCancelPanel.Visible = true;
                        BTFindPar.Visible = true;
                        TBFilter.Width -= BTFindPar.Width;
                    }
                    else
                    {
                        OKCancelPanel.Visible = false;
                        BTFindPar.Visible = false;
                        TBFilter.Width += BTFindPar.Width;
                    }
                }
            }

        }


        #endregion

        #region .ctors


		/// <summary>
		/// Chains to the default constructor so the tree is set up before the localized texts are
		/// applied. settings is read at once, so it must not be null.
		/// </summary>
		public InstrLookup(SessionSettings settings) : this()
		{
			this.settings = settings;
			this.Localize(settings.Locale);
		}

        /// <summary>
        /// The getter returns null when nothing is selected or when the selected node holds a type
        /// or a cache. The setter ignores null and instruments not found in the tree. Otherwise it
        /// expands the node's parent so the node shows, then selects it.
        /// </summary>
        public Instrument SelectedObject
        {
            get { return treeView1.SelectedNode == null ? null : treeView1.SelectedNode.Tag as Instrument; }
            set
            {
                if (value != null)
                {
                    Node n = FindNode(treeView1.Nodes, value);
                    if (n != null)
                    {
                        n.Parent.Expand();
                        treeView1.SelectNode(n);
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search that checks each node before its children and returns the first node
        /// whose Tag is the very same object as instr. It returns null when no node matches.
        /// </summary>
        private Node FindNode(NodeCollection nColl, Instrument instr)
        {

            for (int i = 0; i < nColl.Count; i++)
            {
                if (nColl[i].Tag == instr)
                    return nColl[i];
                else
                {
                    Node tmp = FindNode(nColl[i].Nodes, instr);
                    if (tmp != null)
                        return tmp;
                }
            }
            return null;
        }

        /// <summary>
        /// Turns the flat list into a tree, with root as a cursor on the current parent. A type
        /// entry climbs until the cursor's tag is its base type, or until it reaches the untagged
        /// top node, then is added there and becomes the new cursor. An instrument entry climbs
        /// until the cursor's tag is its own type. For the list TypeA, Inst1, TypeB (base A),
        /// Inst2, TypeC (no base), Inst3, this gives A{Inst1, B{Inst2}} and C{Inst3}. Each type
        /// must come before its subtypes and instruments, or they end up under the top node.
        /// </summary>
        private Node FillTree(BaseDataCache dataCache)
        {
            ArrayList nodes = dataCache.GetInstrumentList();
            Node root = new Node();
            Node ret = root;
            root.ReadOnly = true;
            for (int i = 0; i < nodes.Count; i++)
            {
                Instrument ins = nodes[i] as Instrument;
                if (ins != null)
                {
                    while (root.Tag != null && (InstrumentType)root.Tag != ins.InstrumentType)
                        root = root.Parent;
                    Node n = new Node();
                    n.ReadOnly = true;
                    n.Text = ins.Name;
                    n.Tag = ins;
                    root.Nodes.Add(n);
                }
                else
                {
                    InstrumentType ttype = (InstrumentType)nodes[i];

                    while (root.Tag != null && (InstrumentType)root.Tag != ttype.BaseInstrumentType)
                        root = root.Parent;

                    Node n = new Node();
                    n.ReadOnly = true;
                    n.Text = ttype.Name;
                    n.Tag = ttype;
                    root.Nodes.Add(n);
                    root = n;
                }
            }
            // The cache is set on the top node only after the loop, because both climbing loops
            // stop on a null Tag and cast every other tag to InstrumentType.
            ret.Tag = dataCache;
            return ret;
        }

        /// <summary>
		/// Populates a tree with a cache's instrument list 
		/// </summary>
		/// <param name="dataCache">Cache whose instruments populate the tree</param>
        public void LoadCache(BaseDataCache dataCache)
		{
            // Caches that are not loaded are skipped. For an empty tree, the top node is dropped
            // and its children become the top-level nodes. Otherwise the whole top node goes in as
            // one entry, and only if it has children.
            if (dataCache.Loaded)
            {
                Node tnode = FillTree(dataCache);
                if (treeView1.Nodes.Count == 0)
                {
                    Node[] n1 = new Node[tnode.Nodes.Count];
                    for (int i = 0; i < n1.Length; i++)
                        n1[i] = tnode.Nodes[i];
                    treeView1.Nodes.AddRange(n1);
                }
                else
                {
                    if (tnode.Nodes.Count > 0)
                        treeView1.Nodes.Add(tnode);
                }
            }
		}
	
        /// <summary>
        /// Removes each top-level node whose tag's DataCache is the given cache. i only moves on
        /// when nothing was removed, because RemoveAt shifts the next node into slot i.
        /// </summary>
        public void UnloadCache(BaseDataCache dataCache)
		{
			int i = 0;
            while (i < treeView1.Nodes.Count)
			{
                if (((treeView1.Nodes[i].Tag as DataCacheBusinessObject).DataCache) == dataCache)
                    treeView1.Nodes.RemoveAt(i);
				else
					i++;
			}
		}

        /// <summary>
        /// Depth-first search that removes the first node tagged with insType, taking its whole
        /// subtree with it, and then stops. It returns whether a node was removed.
        /// </summary>
        private bool RemoveInstType(NodeCollection nodeColl, InstrumentType insType)
        {
            for (int i = 0; i < nodeColl.Count; i++)
            {
                Node n = nodeColl[i];
                InstrumentType type = n.Tag as InstrumentType;
                    if (type != null && type == insType)
                    {
                        nodeColl.RemoveAt(i);
                        return true;
                    }
                    else
                        if (RemoveInstType(n.Nodes, insType))
                            return true;
            }
            return false;
        }
        
        /// <summary>
        /// The result is dropped, so a type that is not in the tree is a silent no-op.
        /// </summary>
        public void RemoveInstrumentType(InstrumentType insType)
        {
            RemoveInstType(treeView1.Nodes, insType);
        }

        /// <summary>
        /// Appends a node for instType under the first node tagged with its base type. It returns
        /// false when that base type is not in the tree, which always happens for a type with no
        /// base, since a null base never matches.
        /// </summary>
        private bool AddInstType(NodeCollection nodeColl, InstrumentType instType)
        {
            for (int i = 0; i < nodeColl.Count; i++)
            {
                Node n = nodeColl[i];
                InstrumentType type = n.Tag as InstrumentType;
                    if (type != null && type == instType.BaseInstrumentType)
                    {
                        Node newNode = new Node();
                        newNode.ReadOnly = true;
                        newNode.Text = instType.Name;
                        newNode.Tag = instType;
                        n.Nodes.Add(newNode);
                        return true;
                    }
                    else
                        if (AddInstType(n.Nodes, instType))
                            return true;
            }
            return false;
        }

        /// <summary>
        /// When AddInstType finds no parent, for example for a type with no base, the type becomes
        /// a new top-level node.
        /// </summary>
        public void AddInsturmentType(InstrumentType instType)
        {
            if (!AddInstType(treeView1.Nodes, instType))
            {
                Node newNode = new Node();
                newNode.ReadOnly = true;
                newNode.Text = instType.Name;
                newNode.Tag = instType;
                treeView1.Nodes.Add(newNode);
            }
        }

        /// <summary>
        /// Appends instr under the first node tagged with its InstrumentType. It returns false, and
        /// adds nothing, when that type is not in the tree.
        /// </summary>
        private bool AddInstInst(NodeCollection nodeColl, Instrument instr)
        {
            for (int i = 0; i < nodeColl.Count; i++)
            {
                Node n = nodeColl[i];
                InstrumentType type = n.Tag as InstrumentType;
                    if (type != null && type == instr.InstrumentType)
                    {
                        Node newNode = new Node();
                        newNode.ReadOnly = true;
                        newNode.Text = instr.Name;
                        newNode.Tag = instr;
                        n.Nodes.Add(newNode);
                        return true;
                    }
                    else
                        if (AddInstInst(n.Nodes, instr))
                            return true;
            }
            return false;

        }

        /// <summary>
        /// Returns false when the instrument's type has no node, so callers can tell that the
        /// instrument was not shown.
        /// </summary>
        public bool AddInstrument(Instrument instrum)
        {
            return AddInstInst(treeView1.Nodes, instrum);
        }

        /// <summary>
        /// Removes the first node holding this exact instrument object and stops. It returns false
        /// when no such node exists.
        /// </summary>
        private bool RemoveInstInst(NodeCollection nodeColl, Instrument instr)
        {
            for (int i = 0; i < nodeColl.Count; i++)
            {
                Node n = nodeColl[i];
                Instrument instrum = n.Tag as Instrument;
                    if (instrum != null && instrum == instr)
                    {
                        nodeColl.RemoveAt(i);
                        return true;
                    }
                    else
                        if (RemoveInstInst(n.Nodes, instr))
                            return true;
            }
            return false;
        }


        public bool RemoveInstrument(Instrument instrum)
        {
            return RemoveInstInst(treeView1.Nodes, instrum);
        }

        /// <summary>
        /// Only the three button captions are changed here; the filter box and tree are left as
        /// they are.
        /// </summary>
        public void Localize(string locale)
        {
            BTFind.Text = ResourceConverter.GetString(StringTable.LoadText286());
            btOK.Text = ResourceConverter.GetString(StringTable.LoadText139());
            btCancel.Text = ResourceConverter.GetString(StringTable.LoadText159());
        }


        /// <summary>
        /// Visits every node, instrument nodes included, because the recursion runs on all
        /// children. Each instrument whose lower-cased name contains text is selected, and its
        /// parent is expanded so the match shows. text must already be lower-case for the match to
        /// work.
        /// </summary>
        private void FindInNode(NodeCollection nodeColl, string text)
        {
            foreach (Node node in nodeColl)
            {
                Instrument instr = node.Tag as Instrument;
                if (instr != null)
                {
                    string name = instr.Name.ToLower();
                    if (name.Contains(text))
                    {
                        if (node.Parent != null)
                            node.Parent.Expand();
                        node.Select();
                    }
                }
                FindInNode(node.Nodes, text);
            }
        }


        /// <summary>
        /// Clears the selection and collapses the tree, then splits the filter on a separator from
        /// the string table. Each term is trimmed, lower-cased and searched on its own, so matches
        /// for any term end up selected. Empty pieces are dropped, but a piece of only spaces trims
        /// to an empty string, which every name contains.
        /// </summary>
        private void btFind_Click(object sender, EventArgs e)
        {
            treeView1.SelectedNodes.Clear();
            treeView1.CollapseAll();
            string s = TBFilter.Text;
            if (s != null)
            {
                string[] ss = s.Split(new string[] { StringTable.LoadText285() }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string s1 in ss)
                {
                    string ss1 = s1.Trim();
                    FindInNode(treeView1.Nodes, ss1.ToLower());
                }
            }
        }

        /// <summary>
        /// Rebuilds the menu from the current selection, one ticked item per selected node with the
        /// node kept in Tag. The menu then opens at the mouse pointer.
        /// </summary>
        void BTFindParMenu_Click(object sender, EventArgs e)
        {
            BTFindParMenu.Items.Clear();
            SelectedNodeCollection coll = treeView1.SelectedNodes;
            for (int i = 0; i < coll.Count; i++)
            {
                ToolStripMenuItem it = new ToolStripMenuItem();
                it.Text = coll[i].Text;
                it.Tag = coll[i];
                it.Click += new EventHandler(BTFindParMenu_MenuClick);
                it.Checked = true;
                BTFindParMenu.Items.Add(it);
            }
            BTFindParMenu.Show(Cursor.Position);
        }

        /// <summary>
        /// Flips the item's tick and selects or deselects the node it stands for, so single search
        /// matches can be dropped from the selection.
        /// </summary>
        void BTFindParMenu_MenuClick(object sender, EventArgs e)
        {
            ToolStripMenuItem tool = (ToolStripMenuItem)sender;
            Node n = (Node)tool.Tag;
            tool.Checked = !tool.Checked;
            if (tool.Checked)
                n.Select();
            else
                n.Deselect();
        }
        

        public event System.EventHandler OnOkButtonClick
        {
            add { _okButtonClick += value; }
            remove { _okButtonClick -= value; }
        }

        /// <summary>
        /// Subscribers get the OK button as sender.
        /// </summary>
        void btOK_Click(object sender, EventArgs e)
        {
            if (_okButtonClick != null)
                _okButtonClick(sender, e);
        }

        public event System.EventHandler OnCancelButtonClick
        {
            add { _cancelButtonClick += value; }
            remove { _cancelButtonClick -= value; }
        }

        void btCancel_Click(object sender, EventArgs e)
        {
            if (_cancelButtonClick != null)
                _cancelButtonClick(sender, e);
        }

        #endregion
        /// <summary>
        /// Enter runs the same search as the Find button, with that button passed as sender.
        /// </summary>
        private void TBFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.btFind_Click(this.BTFind, EventArgs.Empty);
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes the designer's component container, if one was made, only on an explicit
        /// dispose, then hands off to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BTFind = new global::controls.element.MyButton();
            this.BTFindPar = new global::controls.element.MyButton();
            this.btOK = new global::controls.element.MyButton();
            this.btCancel = new global::controls.element.MyButton();
            this.TBFilter = new System.Windows.Forms.TextBox();
            this.treeView1 = new Crownwood.DotNetMagic.Controls.TreeControl();
            this.OKCancelPanel = new System.Windows.Forms.Panel();
            this.SearchPanel = new System.Windows.Forms.Panel();
            this.OKCancelPanel.SuspendLayout();
            this.SearchPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BTFind
            // 
            this.BTFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTFind.Location = new System.Drawing.Point(274, 6);
            this.BTFind.Name = StringTable.LoadText278();
            this.BTFind.Size = new System.Drawing.Size(75, 23);
            this.BTFind.TabIndex = 16;
            this.BTFind.Text = StringTable.LoadText253();
            this.BTFind.UseVisualStyleBackColor = true;
            this.BTFind.Click += new System.EventHandler(this.btFind_Click);
            // 
            // BTFindPar
            // 
            this.BTFindPar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTFindPar.Location = new System.Drawing.Point(253, 6);
            this.BTFindPar.Name = StringTable.LoadText279();
            this.BTFindPar.Size = new System.Drawing.Size(15, 23);
            this.BTFindPar.TabIndex = 15;
            this.BTFindPar.Text = StringTable.LoadText280();
            this.BTFindPar.UseVisualStyleBackColor = true;
            this.BTFindPar.Click += new System.EventHandler(this.BTFindParMenu_Click);            
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(197, 11);
            this.btOK.Name = StringTable.LoadText126();
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 13;
            this.btOK.Text = StringTable.LoadText281();
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.Location = new System.Drawing.Point(278, 11);
            this.btCancel.Name = StringTable.LoadText166();
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 14;
            this.btCancel.Text = StringTable.LoadText167();
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // TBFilter
            // 
            this.TBFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TBFilter.Location = new System.Drawing.Point(9, 8);
            this.TBFilter.Name = StringTable.LoadText282();
            this.TBFilter.Size = new System.Drawing.Size(238, 20);
            this.TBFilter.TabIndex = 10;
            this.TBFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TBFilter_KeyDown);
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.FocusNode = null;
            this.treeView1.HotBackColor = System.Drawing.Color.Empty;
            this.treeView1.HotForeColor = System.Drawing.Color.Empty;
            this.treeView1.Location = new System.Drawing.Point(0, 37);
            this.treeView1.Name = StringTable.LoadText283();
            this.treeView1.SelectedNode = null;
            this.treeView1.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.treeView1.Size = new System.Drawing.Size(358, 372);
            this.treeView1.TabIndex = 7;
            // 
            // OKCancelPanel
            // 
            this.OKCancelPanel.Controls.Add(this.btOK);
            this.OKCancelPanel.Controls.Add(this.btCancel);
            this.OKCancelPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.OKCancelPanel.Location = new System.Drawing.Point(0, 409);
            this.OKCancelPanel.Name = StringTable.LoadText161();
            this.OKCancelPanel.Size = new System.Drawing.Size(358, 44);
            this.OKCancelPanel.TabIndex = 17;
            // 
            // SearchPanel
            // 
            this.SearchPanel.Controls.Add(this.TBFilter);
            this.SearchPanel.Controls.Add(this.BTFindPar);
            this.SearchPanel.Controls.Add(this.BTFind);
            this.SearchPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SearchPanel.Location = new System.Drawing.Point(0, 0);
            this.SearchPanel.Name = StringTable.LoadText165();
            this.SearchPanel.Size = new System.Drawing.Size(358, 37);
            this.SearchPanel.TabIndex = 18;
            // 
            // InstrLookup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.SearchPanel);
            this.Controls.Add(this.OKCancelPanel);
            this.Name = StringTable.LoadText284();
            this.Size = new System.Drawing.Size(358, 453);
            this.OKCancelPanel.ResumeLayout(false);
            this.SearchPanel.ResumeLayout(false);
            this.SearchPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
	}
}
