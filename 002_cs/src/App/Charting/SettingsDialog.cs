using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Controls;

using controls.element;
using controls.settings;

using utils.resources;

namespace App.Charting
{
  /// <summary>
  /// The chart's settings dialog: a tree of what can be set (the chart's style and colours, each indicator with
  /// its lines, each drawing, the style templates) and the settings editor for the node chosen. The editor
  /// works on copies; OK gives them to the chart, Cancel drops them.
  /// </summary>
  internal partial class SettingsDialog
  {
    private Timer selectionTimer;
    private Node shownNode;
    private StyleRegistry chosenTemplate;

    #region Constructor.
    internal SettingsDialog(ChartControl chart, object selected)
    {
      this.chartControl = chart;
      this.selectedObject = selected;
      this.settingsByNode = new Hashtable();
      InitializeComponent();
      FillTree();
    }
    #endregion

    #region Initialisation.
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.treeControl = new TreeControl();
      this.splitter = new Splitter();
      this.panel_right = new Panel();
      this.propertyGrid = new PropertiesEditor();
      this.buttonOK = new MyButton();
      this.buttonCancel = new MyButton();
      this.selectionTimer = new Timer(this.components);
      this.SuspendLayout();
      this.treeControl.Dock = DockStyle.Left;
      this.treeControl.Width = 180;
      this.splitter.Dock = DockStyle.Left;
      this.splitter.Width = 3;
      this.propertyGrid.Dock = DockStyle.Fill;
      Panel buttons = new Panel();
      buttons.Dock = DockStyle.Bottom;
      buttons.Height = 34;
      this.buttonOK.Size = new Size(75, 23);
      this.buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.buttonOK.DialogResult = DialogResult.OK;
      this.buttonOK.Click += new EventHandler(OnOkClick);
      this.buttonCancel.Size = new Size(75, 23);
      this.buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.buttonCancel.DialogResult = DialogResult.Cancel;
      buttons.Controls.Add(this.buttonOK);
      buttons.Controls.Add(this.buttonCancel);
      buttons.Resize += delegate(object sender, EventArgs e)
      {
        this.buttonCancel.Location = new Point(buttons.Width - 83, 6);
        this.buttonOK.Location = new Point(buttons.Width - 164, 6);
      };
      this.panel_right.Dock = DockStyle.Fill;
      this.panel_right.Controls.Add(this.propertyGrid);
      this.panel_right.Controls.Add(buttons);
      this.Controls.Add(this.panel_right);
      this.Controls.Add(this.splitter);
      this.Controls.Add(this.treeControl);
      this.selectionTimer.Interval = 150;
      this.selectionTimer.Tick += new EventHandler(OnSelectionTimerTick);
      this.selectionTimer.Start();
      this.AcceptButton = this.buttonOK;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new Size(560, 420);
      this.MinimumSize = new Size(400, 300);
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.ResumeLayout(false);
    }

    /// <summary>Nodes: the chart (with its indicators), the drawings, the templates. Each node keeps copies of the settings it shows.</summary>
    private void FillTree()
    {
      ChartControl chart = this.chartControl;
      this.treeControl.Nodes.Clear();
      this.settingsByNode.Clear();
      this.nodeSettings = AddNode(this.treeControl.Nodes, ResourceConverter.GetString("ChartSettingsChart"), chart, (ICloneable)chart.TextSettings.Clone());
      Node colorsNode = AddNode(this.nodeSettings.Nodes, ResourceConverter.GetString("isfs"), chart.GetVisualSettings(), (ICloneable)chart.GetVisualSettings().Clone());
      Node selectedNode = this.selectedObject == null ? this.nodeSettings : (IsSeries(this.selectedObject) ? colorsNode : null);
      Dictionary<ChartPainter, Node> indicatorNodes = new Dictionary<ChartPainter, Node>();
      this.nodeDrawings = AddNode(this.treeControl.Nodes, ResourceConverter.GetString("ChartSettingsDrawings"), null);
      foreach (IInteractiveWidget widget in chart.GetAllWidgets())
      {
        ChartIndicatorView view = widget as ChartIndicatorView;
        if (view != null)
        {
          Node indicatorNode;
          if (!indicatorNodes.TryGetValue(view.Painter, out indicatorNode))
          {
            ICloneable settings = view.Settings;
            indicatorNode = settings != null
              ? AddNode(this.nodeSettings.Nodes, view.Painter.Caption, view.Painter, (ICloneable)settings.Clone())
              : AddNode(this.nodeSettings.Nodes, view.Painter.Caption, view.Painter);
            indicatorNodes[view.Painter] = indicatorNode;
          }
          Node lineNode = AddNode(indicatorNode.Nodes, view.Caption, view, view.StyleSettings);
          if (widget == this.selectedObject)
            selectedNode = lineNode;
          continue;
        }
        if (widget.Settings is SettingsBase && !widget.IsCreating)
        {
          Node drawingNode = AddNode(this.nodeDrawings.Nodes, widget.Caption, widget, (ICloneable)widget.Settings.Clone());
          if (widget == this.selectedObject)
            selectedNode = drawingNode;
        }
      }
      this.nodeTemplates = AddNode(this.treeControl.Nodes, ResourceConverter.GetString("ChartSettingsTemplates"), null);
      foreach (StyleRegistry style in StyleRegistry.Styles)
        AddNode(this.nodeTemplates.Nodes, ResourceConverter.GetString(style.Name), style, style.TextSettings);
      this.nodeUserTemplates = AddNode(this.nodeTemplates.Nodes, ResourceConverter.GetString("ChartTemplate"), chart.TextSettings, (ICloneable)chart.TextSettings.Clone());
      this.nodeSettings.Expand();
      this.nodeDrawings.Expand();
      foreach (Node node in this.nodeSettings.Nodes)
        node.Expand();
      if (selectedNode != null)
        selectedNode.Select();
    }

    private static bool IsSeries(object selected)
    {
      return selected is BarSeries || selected is ChartCandleView || selected is LineSeries || selected is AreaSeries || selected is DotSeries || selected is StepSeries;
    }

    private Node AddNode(NodeCollection parent, string text, object owner, params ICloneable[] settings)
    {
      Node node = new Node();
      node.Text = text;
      node.Tag = owner;
      node.ReadOnly = true;
      parent.Add(node);
      this.settingsByNode[node] = new List<ICloneable>(settings);
      return node;
    }
    #endregion

    #region Handlers.
    /// <summary>Shows the settings of the node the user chose.</summary>
    private void OnSelectionTimerTick(object sender, EventArgs e)
    {
      Node node = this.treeControl.SelectedNode;
      if (node == this.shownNode)
        return;
      this.shownNode = node;
      List<ICloneable> settings = node != null ? this.settingsByNode[node] as List<ICloneable> : null;
      this.propertyGrid.Settings = settings != null && settings.Count > 0 ? settings[0] : null;
      if (node != null && node.Tag is StyleRegistry)
        this.chosenTemplate = (StyleRegistry)node.Tag;
      else if (node == this.nodeUserTemplates || node == this.nodeSettings)
        this.chosenTemplate = null;
    }

    /// <summary>Gives the chart the edited settings: style (or the template chosen last), colours, indicators, lines, drawings.</summary>
    private void OnOkClick(object sender, EventArgs e)
    {
      this.selectionTimer.Stop();
      ChartControl chart = this.chartControl;
      List<ICloneable> chartSettings = (List<ICloneable>)this.settingsByNode[this.nodeSettings];
      ChartTextSettings text = (ChartTextSettings)chartSettings[0];
      if (this.chosenTemplate != null)
        text = (ChartTextSettings)((List<ICloneable>)FindSettings(this.chosenTemplate))[0];
      else if (this.shownNode == this.nodeUserTemplates)
        text = (ChartTextSettings)((List<ICloneable>)this.settingsByNode[this.nodeUserTemplates])[0];
      chart.TextSettings = text;
      chart.ApplyVisualSettings((ChartVisualSettings2)((List<ICloneable>)FindSettings(chart.GetVisualSettings()))[0]);
      foreach (DictionaryEntry entry in this.settingsByNode)
      {
        Node node = (Node)entry.Key;
        List<ICloneable> settings = (List<ICloneable>)entry.Value;
        if (settings.Count == 0)
          continue;
        ChartPainter indicator = node.Tag as ChartPainter;
        if (indicator != null)
        {
          indicator.DataProvider.Settings = settings[0];
          indicator.DataProvider.Recalculate();
          continue;
        }
        ChartIndicatorView view = node.Tag as ChartIndicatorView;
        if (view != null)
        {
          view.StyleSettings = settings[0] as SeriesStyleSettings;
          continue;
        }
        IInteractiveWidget widget = node.Tag as IInteractiveWidget;
        if (widget != null)
        {
          widget.Settings = settings[0];
          ChartHost host = chart.FindHost(widget);
          if (host != null)
            host.OnDrawingChanged(widget);
        }
      }
      chart.RefreshData();
    }

    private object FindSettings(object owner)
    {
      foreach (DictionaryEntry entry in this.settingsByNode)
      {
        if (((Node)entry.Key).Tag == owner)
          return entry.Value;
      }
      return null;
    }
    #endregion
  }
}
