using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using core;
using core.interfaces;
using guicore.controls.panels;
using guicore.interfaces;
using interfaces;
using utils.resources;

namespace Configuration
{
  partial class DockingWorkspace
  {
    /// <summary>
    /// Action that asks a plug-in for a panel by its id
    /// </summary>
    internal const string GetPanelAction = "get_panel";

    /// <summary>
    /// Control that holds the panels of the workspace
    /// </summary>
    private ContainerControl FHost;

    /// <summary>
    /// Main window
    /// </summary>
    private IWorkSpace FWorkSpace;

    /// <summary>
    /// Creates the workspace in the host control of its tab
    /// </summary>
    internal DockingWorkspace(ContainerControl host, IWorkSpace workSpace, SessionSettings sessionSettings, VisualStyle style, string textName, string toolTipText)
    {
      FHost = host;
      FWorkSpace = workSpace;
      FSessionSettings = sessionSettings;
      FVisualStyle = style;
      FTextName = textName;
      FToolTipText = toolTipText ?? "";
      FForms = new List<ApplicationPanel>();
      FDockingManager = new DockingManager(host, style);
    }

    /// <summary>
    /// Raised when the workspace is closed
    /// </summary>
    internal event EventHandler UnloadWorkSpaceEvent;

    internal IWorkSpace WorkSpace
    {
      get { return FWorkSpace; }
    }

    internal string TextName
    {
      get { return FTextName; }
      set { FTextName = value; }
    }

    /// <summary>
    /// File of the workspace
    /// </summary>
    internal string ToolTipText
    {
      get { return FToolTipText; }
      set { FToolTipText = value ?? ""; }
    }

    internal List<ApplicationPanel> Forms
    {
      get { return new List<ApplicationPanel>(FForms); }
    }

    /// <summary>
    /// The panel last activated
    /// </summary>
    internal ApplicationPanel CurrentForm
    {
      get { return FCurrentForm; }
    }

    internal bool SettingsChanged
    {
      get { return FSettingsChanged; }
    }

    internal VisualStyle Style
    {
      get { return FVisualStyle; }
      set
      {
        FVisualStyle = value;
        foreach (ApplicationPanel form in FForms)
        {
          form.Style = value;
        }
      }
    }

    #region Panels

    /// <summary>
    /// Places the panel in the workspace as its state says: docked, floating, or inside the workspace
    /// </summary>
    internal void AddPanel(ApplicationPanel panel)
    {
      FForms.Add(panel);
      FSettingsChanged = true;
      panel.LinkingManagerHost = this;
      panel.Style = FVisualStyle;
      panel.OnSettingsChanged(); // the terminal settings as they are now (linking on or off)
      panel.PanelStateChangedEvent += new PanelStateChangeHandler(Panel_PanelStateChanged);
      panel.FormClosed += new FormClosedEventHandler(Panel_FormClosed);
      panel.Activated += new EventHandler(Panel_Activated);
      panel.SetFocuseClickOnEachControl(panel, true); // a click inside the panel makes it the current one
      if (panel.PanelState == PanelState.Unknown)
      {
        // a new panel: its first placement may be its own (docked at the left, or floating)
        switch (panel.FirstAlignOption)
        {
          case FirstAlignOption.Left:
            panel.dockState = Crownwood.DotNetMagic.Docking.State.DockLeft;
            panel.PanelState = PanelState.Dockable;
            break;
          case FirstAlignOption.FloatingUndocked:
            panel.PanelState = PanelState.FloatingDialog;
            break;
          default:
            panel.PanelState = FSessionSettings.NewPanelState;
            break;
        }
      }
      PlacePanel(panel);
      FCurrentForm = panel;
    }

    private void PlacePanel(ApplicationPanel panel)
    {
      if (panel.DockContent != null)
      {
        FDockingManager.Contents.Remove(panel.DockContent);
        panel.DockContent = null;
      }
      if (panel.Parent == FHost)
      {
        FHost.Controls.Remove(panel);
      }
      switch (panel.PanelState)
      {
        case PanelState.Dockable:
          panel.Dock = DockStyle.None;
          Content content = FDockingManager.Contents.Add(panel, panel.VisName);
          FDockingManager.AddContentWithState(content, panel.dockState);
          panel.DockContent = content;
          panel.Show();
          break;
        case PanelState.FloatingDialog:
          panel.Dock = DockStyle.None;
          panel.TopLevel = true;
          panel.Owner = FHost.FindForm();
          panel.Show();
          break;
        default:
          panel.TopLevel = false;
          FHost.Controls.Add(panel);
          panel.Dock = panel.PanelState == PanelState.Maximized ? DockStyle.Fill : DockStyle.None;
          if (panel.PanelState == PanelState.Minimized)
          {
            panel.Height = panel.MinimumSize.Height;
          }
          panel.Show();
          panel.BringToFront();
          break;
      }
    }

    private void Panel_PanelStateChanged(object sender, PanelState oldState, PanelState currentState)
    {
      ApplicationPanel panel = sender as ApplicationPanel;
      if (panel != null && FForms.Contains(panel))
      {
        FSettingsChanged = true;
        PlacePanel(panel);
      }
    }

    private void Panel_Activated(object sender, EventArgs e)
    {
      FCurrentForm = (ApplicationPanel)sender;
    }

    private void Panel_FormClosed(object sender, FormClosedEventArgs e)
    {
      RemoveLinkingPanel((ApplicationPanel)sender);
    }

    /// <summary>
    /// Takes the panel out of the workspace
    /// </summary>
    internal void RemoveLinkingPanel(ApplicationPanel panel)
    {
      if (FForms.Remove(panel))
      {
        FSettingsChanged = true;
        panel.PanelStateChangedEvent -= new PanelStateChangeHandler(Panel_PanelStateChanged);
        panel.FormClosed -= new FormClosedEventHandler(Panel_FormClosed);
        panel.Activated -= new EventHandler(Panel_Activated);
        panel.SetFocuseClickOnEachControl(panel, false);
        if (panel.DockContent != null)
        {
          FDockingManager.Contents.Remove(panel.DockContent);
        }
        if (FCurrentForm == panel)
        {
          FCurrentForm = FForms.Count > 0 ? FForms[FForms.Count - 1] : null;
        }
      }
    }

    #endregion

    #region Linking

    /// <summary>
    /// Panels are linked when they have the same link code, other than "no link"
    /// </summary>
    internal static bool IsSameLinkCode(string firstCode, string secondCode)
    {
      return firstCode != null && firstCode == secondCode && firstCode != App.Forms.StringTable.LoadText336();
    }

    /// <summary>
    /// Shows the symbol in the panels linked with the source one
    /// </summary>
    internal void ChangeExternalSymbol(ApplicationPanel source, string symbol, string linkCode)
    {
      if (!FSessionSettings.UseLinking)
      {
        return;
      }
      foreach (ApplicationPanel form in Forms)
      {
        if (form != source && form.IsLinked(linkCode))
        {
          form.changeSymbol(symbol, false);
        }
      }
    }

    #endregion

    #region Load and save

    /// <summary>
    /// The workspace as a node: its name, and a child per panel with the panel's settings
    /// </summary>
    private SettingNode CreateSettings()
    {
      List<ICloneable> children = new List<ICloneable>();
      foreach (ApplicationPanel form in FForms)
      {
        form.NotifyBeforeWorkSpaceSaved();
        children.Add(new SettingNode(form.ToString(), form.Settings, null));
      }
      SettingNode node = new SettingNode(FTextName, null, children.ToArray());
      foreach (ApplicationPanel form in FForms)
      {
        form.NotifyWorkSpaceSaved();
      }
      FSettingsChanged = false;
      return node;
    }

    /// <summary>
    /// Creates the panels of the node through their plug-ins
    /// </summary>
    private void LoadSettings(SettingNode node)
    {
      if (node == null)
      {
        return;
      }
      FTextName = node.Name;
      if (node.Children != null)
      {
        foreach (ICloneable child in node.Children)
        {
          SettingNode panelNode = child as SettingNode;
          if (panelNode == null)
          {
            continue;
          }
          GetPanelArgs args = new GetPanelArgs(panelNode.Name, false);
          ResourceConverter.DoAction(this, GetPanelAction, args);
          if (args.Panel != null)
          {
            args.Panel.Settings = panelNode.Value;
            args.Panel.Localize(FSessionSettings.Locale);
            AddPanel(args.Panel);
          }
        }
      }
      foreach (ApplicationPanel form in Forms)
      {
        form.NotifyWorkSpaceLoad();
      }
      FSettingsChanged = false;
    }

    /// <summary>
    /// Closes the workspace and its panels
    /// </summary>
    internal void Unload()
    {
      if (UnloadWorkSpaceEvent != null)
      {
        UnloadWorkSpaceEvent(this, EventArgs.Empty);
      }
      Dispose();
    }

    #endregion
  }
}
