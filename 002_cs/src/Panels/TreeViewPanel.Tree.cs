namespace Panels
{
    using App.Charting;
    using Crownwood.DotNetMagic.Controls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using utils.resources;
    /// <summary>
    /// The indicator panel: the indicators the indicator plug-ins offer, in their groups; the description of the
    /// one chosen; Apply (or a double click, or dragging it onto a chart) adds it to the chart used last.
    /// </summary>
    internal partial class TreeViewPanel
    {
        private Timer selectionTimer;
        private Node shownNode;
        private void InitializeComponent()
        {
            treeControl = new TreeControl();
            descriptionTextBox = new System.Windows.Forms.TextBox();
            descriptionLabel = new System.Windows.Forms.Label();
            applyButton = new controls.element.MyButton();
            topPanel = new System.Windows.Forms.Panel();
            bottomPanel = new System.Windows.Forms.Panel();
            selectionTimer = new Timer();
            SuspendLayout();
            topPanel.Dock = DockStyle.Fill;
            treeControl.Dock = DockStyle.Fill;
            treeControl.NodeDrag += new StartDragEventHandler(OnNodeDrag);
            treeControl.OnNodeDoubleClickEvent += new EventHandler<NodeArgs>(OnNodeDoubleClick);
            topPanel.Controls.Add(treeControl);
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.Height = 110;
            descriptionLabel.Dock = DockStyle.Top;
            descriptionLabel.Height = 18;
            descriptionTextBox.Dock = DockStyle.Fill;
            descriptionTextBox.Multiline = true;
            descriptionTextBox.ReadOnly = true;
            descriptionTextBox.ScrollBars = ScrollBars.Vertical;
            applyButton.Dock = DockStyle.Bottom;
            applyButton.Height = 25;
            applyButton.Click += new EventHandler(OnApplyClick);
            bottomPanel.Controls.Add(descriptionTextBox);
            bottomPanel.Controls.Add(descriptionLabel);
            bottomPanel.Controls.Add(applyButton);
            Controls.Add(topPanel);
            Controls.Add(bottomPanel);
            topPanel.BringToFront();
            selectionTimer.Interval = 200;
            selectionTimer.Tick += new EventHandler(OnSelectionTimerTick);
            selectionTimer.Start();
            ResumeLayout(false);
        }
        /// <summary>The indicators offered (MultiDataCache.GetKnownIndicators): a node per group, a node per indicator.</summary>
        private void FillTree()
        {
            treeControl.Nodes.Clear();
            Hashtable known = ControlPoint != null ? ControlPoint.GetKnownIndicators() : null;
            if (known != null)
            {
                AddNodes(treeControl.Nodes, known);
            }
            applyButton.Enabled = false;
        }
        private void AddNodes(NodeCollection nodes, Hashtable group)
        {
            List<string> groups = new List<string>();
            foreach (object key in group.Keys)
            {
                if ((string)key != string.Empty)
                {
                    groups.Add((string)key);
                }
            }
            groups.Sort();
            foreach (string name in groups)
            {
                Node groupNode = new Node();
                groupNode.Text = ResourceConverter.GetString(name);
                groupNode.Tag = new KeyValuePair<string, bool>(name, false);
                groupNode.ReadOnly = true;
                nodes.Add(groupNode);
                AddNodes(groupNode.Nodes, (Hashtable)group[name]);
            }
            IEnumerable names = group[string.Empty] as IEnumerable;
            if (names == null)
            {
                return;
            }
            foreach (object name in names)
            {
                Node node = new Node();
                node.Text = ResourceConverter.GetString(name.ToString());
                node.Tag = new KeyValuePair<string, bool>(name.ToString(), true);
                node.ReadOnly = true;
                nodes.Add(node);
            }
        }
        /// <summary>Texts of the nodes in the locale (the nodes keep their ids).</summary>
        private void LocalizeNodes(NodeCollection nodes, string locale)
        {
            foreach (Node node in nodes)
            {
                if (node.Tag is KeyValuePair<string, bool>)
                {
                    node.Text = ResourceConverter.GetString(((KeyValuePair<string, bool>)node.Tag).Key);
                }
                LocalizeNodes(node.Nodes, locale);
            }
        }
        /// <summary>The indicator of a node (null for a group).</summary>
        private static string GetIndicator(Node node)
        {
            if (node != null && node.Tag is KeyValuePair<string, bool> && ((KeyValuePair<string, bool>)node.Tag).Value)
            {
                return ((KeyValuePair<string, bool>)node.Tag).Key;
            }
            return null;
        }
        /// <summary>Shows the description of the indicator chosen.</summary>
        private void OnSelectionTimerTick(object sender, EventArgs e)
        {
            Node node = treeControl.SelectedNode;
            if (node == shownNode)
            {
                return;
            }
            shownNode = node;
            string indicator = GetIndicator(node);
            applyButton.Enabled = indicator != null;
            descriptionLabel.Tag = indicator;
            descriptionLabel.Text = indicator != null ? ResourceConverter.GetString(indicator) : string.Empty;
            descriptionTextBox.Text = indicator != null && ControlPoint != null ? ControlPoint.GetIndicatorDescription(indicator) : string.Empty;
        }
        /// <summary>Adds the indicator chosen to the chart used last.</summary>
        private void OnApplyClick(object sender, EventArgs e)
        {
            string indicator = GetIndicator(treeControl.SelectedNode);
            ChartControl chart = ChartControl.ActiveChart;
            if (indicator != null && chart != null)
            {
                chart.AddIndicator(indicator, null, null);
            }
        }
        private void OnNodeDoubleClick(object sender, NodeArgs e)
        {
            string indicator = GetIndicator(e.Node);
            ChartControl chart = ChartControl.ActiveChart;
            if (indicator != null && chart != null)
            {
                chart.AddIndicator(indicator, null, null);
            }
        }
        /// <summary>An indicator dragged out of the tree is its name: a chart pane it is dropped on adds it.</summary>
        private void OnNodeDrag(TreeControl sender, StartDragEventArgs e)
        {
            string indicator = GetIndicator(e.Node);
            if (indicator != null)
            {
                e.Object = indicator;
            }
        }
    }
}
