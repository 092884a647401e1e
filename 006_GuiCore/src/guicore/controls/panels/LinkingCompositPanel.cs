/*
 * Hosts up to five nested panels in one window: top, bottom, left and right areas around a filling
 * main area, each a collapsible element with its own header. Side areas sit behind splitters whose
 * Enabled state follows the area's visibility, expansion and a per-side resize flag, updated by
 * the Visible setters, the resize setters and the collapse and expand handlers. Settings changes,
 * symbol changes and link codes are passed to every assigned area form before the base handles
 * them, and the four side areas' expanded states travel with the panel's settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using core;
using core.data;
using guicore.controls.panels;
using guicore.controls;
using interfaces;
using App.Panels;

namespace guicore.controls.panels
{
  public class LinkingCompositPanel: ApplicationPanel
  {
    private LinkingCompositPanelElement FTopPanel;
    private LinkingCompositPanelElement FBottomPanel;
    /// <summary>
    /// Docked top, directly under the top area, and enabled or disabled only by the top area's
    /// state.
    /// </summary>
    private System.Windows.Forms.Splitter splTop;
    private System.Windows.Forms.Splitter splBottom;
    private LinkingCompositPanelElement FRightPanel;
    private LinkingCompositPanelElement FLeftPanel;
    /// <summary>
    /// Despite its name, this splitter sits beside the left area: InitializeComponent leaves its
    /// Dock unset, so the Splitter default of Left applies, and only left-area members change it.
    /// </summary>
    private System.Windows.Forms.Splitter splRight;
    /// <summary>
    /// Despite its name, this splitter is docked right, next to the right area, and only right-area
    /// members change it.
    /// </summary>
    private System.Windows.Forms.Splitter splLeft;
    private LinkingCompositPanelElement FMainPanel;
    private System.ComponentModel.Container components;
    /// <summary>
    /// Per-side permission to resize; a splitter takes this value only while its area is visible
    /// and expanded, except when the matching ResizeEnabled setter writes it directly.
    /// </summary>
    private bool FRIGHTResize = true;
    private bool FLEFTResize = true;
    private bool FTOPResize = true;
    private bool FBOTTOMResize = true;
    /// <summary>
    /// Forms shown in each area; any of them may be null, and every forwarding member skips the
    /// null ones.
    /// </summary>
    private ApplicationPanel FRightForm;
    private ApplicationPanel FLeftForm;
    private ApplicationPanel FTopForm;
    private ApplicationPanel FBottomForm;
    private ApplicationPanel FMainForm;

    /// <summary>
    /// The area elements and splitters are null until InitializeComponent returns, so overrides
    /// that touch them, such as Settings, would fail if reached during base construction.
    /// </summary>
    public LinkingCompositPanel(IDataCacheAccessControl controlPoint, bool newPanelCreated) : base(controlPoint, newPanelCreated)
    {
      InitializeComponent();
    }

    /// <summary>
    /// Child controls in Controls are disposed by the base Control, so only the components
    /// container is handled here.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) {components.Dispose();}
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.FTopPanel = new guicore.controls.panels.LinkingCompositPanelElement();
      this.FBottomPanel = new guicore.controls.panels.LinkingCompositPanelElement();
      this.splTop = new System.Windows.Forms.Splitter();
      this.splBottom = new System.Windows.Forms.Splitter();
      this.FRightPanel = new guicore.controls.panels.LinkingCompositPanelElement();
      this.FLeftPanel = new guicore.controls.panels.LinkingCompositPanelElement();
      this.splRight = new System.Windows.Forms.Splitter();
      this.splLeft = new System.Windows.Forms.Splitter();
      this.FMainPanel = new guicore.controls.panels.LinkingCompositPanelElement();
      this.SuspendLayout();
      // 
      // FTopPanel
      // 
      this.FTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.FTopPanel.Expanded = true;
      this.FTopPanel.HeaderVisible = true;
      this.FTopPanel.Location = new System.Drawing.Point(0, 0);
      this.FTopPanel.Name = "FTopPanel";
      this.FTopPanel.ReversedArrows = true;
      this.FTopPanel.ReversedHeader = false;
      this.FTopPanel.Size = new System.Drawing.Size(608, 96);
      this.FTopPanel.TabIndex = 0;
      this.FTopPanel.OnExpand += new EventHandler(FTopPanel_OnExpand);
      this.FTopPanel.OnCollapse += new EventHandler(FTopPanel_OnCollapse);
      this.FTopPanel.HeaderSize = 17;
      // 
      // FBottomPanel
      // 
      this.FBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.FBottomPanel.Expanded = true;
      this.FBottomPanel.HeaderVisible = true;
      this.FBottomPanel.Location = new System.Drawing.Point(0, 446);
      this.FBottomPanel.Name = "FBottomPanel";
      this.FBottomPanel.ReversedArrows = true;
      this.FBottomPanel.ReversedHeader = true;
      this.FBottomPanel.Size = new System.Drawing.Size(608, 104);
      this.FBottomPanel.TabIndex = 1;
      this.FBottomPanel.OnExpand += new EventHandler(FBottomPanel_OnExpand);
      this.FBottomPanel.OnCollapse += new EventHandler(FBottomPanel_OnCollapse);
      this.FBottomPanel.HeaderSize = 17;
      // 
      // splTop
      // 
      this.splTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.splTop.Location = new System.Drawing.Point(0, 96);
      this.splTop.Name = "splTop";
      this.splTop.Size = new System.Drawing.Size(608, 3);
      this.splTop.TabIndex = 2;
      this.splTop.TabStop = false;
      // 
      // splBottom
      // 
      this.splBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.splBottom.Location = new System.Drawing.Point(0, 443);
      this.splBottom.Name = "splBottom";
      this.splBottom.Size = new System.Drawing.Size(608, 3);
      this.splBottom.TabIndex = 3;
      this.splBottom.TabStop = false;
      // 
      // FRightPanel
      // 
      this.FRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
      this.FRightPanel.Expanded = true;
      this.FRightPanel.HeaderVisible = true;
      this.FRightPanel.Location = new System.Drawing.Point(480, 99);
      this.FRightPanel.Name = "FRightPanel";
      this.FRightPanel.ReversedArrows = true;
      this.FRightPanel.ReversedHeader = true;
      this.FRightPanel.Size = new System.Drawing.Size(128, 344);
      this.FRightPanel.TabIndex = 4;
      this.FRightPanel.OnExpand += new EventHandler(FRightPanel_OnExpand);
      this.FRightPanel.OnCollapse += new EventHandler(FRightPanel_OnCollapse);
      this.FRightPanel.HeaderSize = 17;
      // 
      // FLeftPanel
      // 
      this.FLeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
      this.FLeftPanel.Expanded = true;
      this.FLeftPanel.HeaderVisible = true;
      this.FLeftPanel.Location = new System.Drawing.Point(0, 99);
      this.FLeftPanel.Name = "FLeftPanel";
      this.FLeftPanel.ReversedArrows = true;
      this.FLeftPanel.ReversedHeader = true;
      this.FLeftPanel.Size = new System.Drawing.Size(120, 344);
      this.FLeftPanel.TabIndex = 5;
      this.FLeftPanel.OnExpand += new EventHandler(FLeftPanel_OnExpand);
      this.FLeftPanel.OnCollapse += new EventHandler(FLeftPanel_OnCollapse);
      this.FLeftPanel.HeaderSize = 17;
      // 
      // splRight
      // 
      this.splRight.Location = new System.Drawing.Point(120, 99);
      this.splRight.Name = "splRight";
      this.splRight.Size = new System.Drawing.Size(3, 344);
      this.splRight.TabIndex = 6;
      this.splRight.TabStop = false;
      // 
      // splLeft
      // 
      this.splLeft.Dock = System.Windows.Forms.DockStyle.Right;
      this.splLeft.Location = new System.Drawing.Point(477, 99);
      this.splLeft.Name = "splLeft";
      this.splLeft.Size = new System.Drawing.Size(3, 344);
      this.splLeft.TabIndex = 7;
      this.splLeft.TabStop = false;
      // 
      // FMainPanel
      // 
      this.FMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.FMainPanel.Expanded = true;
      this.FMainPanel.HeaderVisible = true;
      this.FMainPanel.Location = new System.Drawing.Point(123, 99);
      this.FMainPanel.Name = "FMainPanel";
      this.FMainPanel.ReversedArrows = false;
      this.FMainPanel.ReversedHeader = false;
      this.FMainPanel.Size = new System.Drawing.Size(300, 344);
      this.FMainPanel.TabIndex = 8;
      this.FMainPanel.HeaderSize = 17;
      // 
      // LinkingCompositPanel
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(608, 550);
      this.Controls.Add(this.FMainPanel);
      this.Controls.Add(this.splLeft);
      this.Controls.Add(this.splRight);
      this.Controls.Add(this.FLeftPanel);
      this.Controls.Add(this.FRightPanel);
      this.Controls.Add(this.splBottom);
      this.Controls.Add(this.splTop);
      this.Controls.Add(this.FBottomPanel);
      this.Controls.Add(this.FTopPanel);
      this.Name = "LinkingCompositPanel";
      this.Text = "LinkingCompositPanel";
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Forwards in the fixed order top, bottom, right, left, main, and the composite's own base
    /// handling runs last.
    /// </summary>
    public override void OnSettingsChanged()
    {
      if(FTopForm != null){FTopForm.OnSettingsChanged();}
      if(FBottomForm != null){FBottomForm.OnSettingsChanged();}
      if(FRightForm != null){FRightForm.OnSettingsChanged();}
      if(FLeftForm != null){FLeftForm.OnSettingsChanged();}
      if(FMainForm != null){FMainForm.OnSettingsChanged();}
      base.OnSettingsChanged();
    }

    /// <summary>
    /// Nested forms get false so that they do not notify linking panels themselves; only the base
    /// call receives the caller's flag.
    /// </summary>
    public override void changeSymbol(string newName, bool notifyLinkingPanels)
    {
      if (FTopForm != null) {FTopForm.changeSymbol(newName, false);}
      if (FBottomForm != null) {FBottomForm.changeSymbol(newName, false);}
      if (FRightForm != null) {FRightForm.changeSymbol(newName, false);}
      if (FLeftForm != null) {FLeftForm.changeSymbol(newName, false);}
      if (FMainForm != null) {FMainForm.changeSymbol(newName, false);}
      base.changeSymbol(newName, notifyLinkingPanels);
    }

    /// <summary>
    /// Reading returns the composite's own code; writing pushes the same value into each assigned
    /// area form before storing it on the base.
    /// </summary>
    public override string LinkCode
    {
      get
      {
        return base.LinkCode;
      }
      set
      {
        if (FTopForm != null) { FTopForm.LinkCode = value; }
        if (FBottomForm != null) { FBottomForm.LinkCode = value; }
        if (FRightForm != null) { FRightForm.LinkCode = value; }
        if (FLeftForm != null) { FLeftForm.LinkCode = value; }
        if (FMainForm != null) { FMainForm.LinkCode = value; }
        base.LinkCode = value;
      }
    }

    /// <summary>
    /// Extends the base settings with the four side areas' expanded states; the main area's state
    /// is not saved.
    /// </summary>
    public override ICloneable Settings
    {
      get
      {
        // The cast requires base.Settings to return a PanelSettings; any other type throws
        // InvalidCastException.
        LayoutPanelSettings set = new LayoutPanelSettings((PanelSettings)base.Settings);
        set.BottomPanelExpanded = BottomPanelExpanded;
        set.LeftPanelExpanded = LeftPanelExpanded;
        set.RightPanelExpanded = RightPanelExpanded;
        set.TopPanelExpanded = TopPanelExpanded;
        return set;
      }
      set
      {
        // A value that is not LayoutPanelSettings leaves the expanded states unchanged but is
        // still passed to the base below.
        LayoutPanelSettings set = value as LayoutPanelSettings;
        if (set != null)
        {
          BottomPanelExpanded = set.BottomPanelExpanded;
          TopPanelExpanded = set.TopPanelExpanded;
          LeftPanelExpanded = set.LeftPanelExpanded;
          RightPanelExpanded = set.RightPanelExpanded;
        }

        base.Settings = value;
      }
    }

    /// <summary>
    /// These accessors are virtual, but the other members of this class use the fields directly, so
    /// an override does not change what they act on.
    /// </summary>
    public virtual LinkingCompositPanelElement TopPanel
    {
      get{return FTopPanel;}
    }

    public virtual LinkingCompositPanelElement BottomPanel
    {
      get{return FBottomPanel;}
    }

    public virtual LinkingCompositPanelElement RightPanel
    {
      get{return FRightPanel;}
    }

    public virtual LinkingCompositPanelElement LeftPanel
    {
      get{return FLeftPanel;}
    }

    public virtual LinkingCompositPanelElement MainPanel
    {
      get{return FMainPanel;}
    }

    /// <summary>
    /// Раскрыта ли правая панель
    /// </summary>
    public bool RightPanelExpanded
    {
      get{return FRightPanel.Expanded;}
      set{FRightPanel.Expanded = value;}
    }

    public bool RightPanelVisible
    {
      get{return FRightPanel.Visible;}
      set
      {
        // Layout is suspended so that the visibility change and the splitter state are settled in
        // a single layout pass.
        SuspendLayout();
        FRightPanel.Visible = value;
        // Visible is read back instead of using value: a control reports false while its parent is
        // hidden, so in that case the splitter stays disabled.
        if(FRightPanel.Visible && FRightPanel.Expanded)
        {
          splLeft.Enabled = FRIGHTResize;
        }
        else
        {
          splLeft.Enabled = false;
        }
        ResumeLayout(true);
      }
    }

    public bool RightResizeEnabled
    {
      get {return FRIGHTResize;}
      set
      {
        FRIGHTResize = value;
        // This writes splLeft straight from value, without the visible and expanded check that the
        // Visible setter and the expand handler make.
        splLeft.Enabled = value;
      }
    }

    ///<summary>Обработчик получения события о сворачивании правой панели</summary>
    private void FRightPanel_OnCollapse(object sender, EventArgs e)
    {
      // A collapsed area cannot be dragged to a new size.
      splLeft.Enabled = false;
    }

    ///<summary>Обработчик получения события о разворачивании правой панели</summary>
    private void FRightPanel_OnExpand(object sender, EventArgs e)
    {
      // Expanding restores the splitter only if resizing of this side is allowed.
      splLeft.Enabled = FRIGHTResize;
    }

    public virtual void AddRightPanel(Control control)
    {
      // The control goes into the area element, not into this form's own Controls.
      FRightPanel.AddToPanel(control);
    }

    /// <summary>
    /// Returns a Panel class or controlin it to which another control can be added
    /// it modifies the norrmal behavious, the task is that the panel must resize when content is collaps/expanded
    /// </summary>
    public virtual Control RightPanelRoomer
    {
      get{return FRightPanel.Roomer;}
    }

    /// <summary>
    /// Форма,власника правой панели
    /// </summary>
    public ApplicationPanel RightPanelForm
    {
      get{return FRightForm;}
      // The form's Text is copied into the area header once; later changes to that Text are not
      // followed, and assigning null clears the form but keeps the old header.
      set
      {
        FRightForm = value;
        if (value != null){FRightPanel.Text = value.Text;}
      }
    }

    /// <summary>
    /// Раскрыта ли левая панель
    /// </summary>
    public bool LeftPanelExpanded
    {
      get{return FLeftPanel.Expanded;}
      set{FLeftPanel.Expanded = value;}
    }

    /// <summary>
    /// Same rules as RightPanelVisible, applied to splRight, the splitter beside the left area.
    /// </summary>
    public bool LeftPanelVisible
    {
      get{return FLeftPanel.Visible;}
      set
      {
        SuspendLayout();
        FLeftPanel.Visible = value;
        if(FLeftPanel.Visible && FLeftPanel.Expanded)
        {
          splRight.Enabled = FLEFTResize;
        }
        else
        {
          splRight.Enabled = false;
        }
        ResumeLayout(true);
      }
    }

    public bool LeftResizeEnabled
    {
      get {return FLEFTResize;}
      set
      {
        FLEFTResize = value;
        // As with the right side, this enables splRight without checking whether the left area is
        // visible or expanded.
        splRight.Enabled = value;
      }
    }

    ///<summary>Обработчик получения события о сворачивании левой панели</summary>
    private void FLeftPanel_OnCollapse(object sender, EventArgs e)
    {
      splRight.Enabled = false;
    }

    ///<summary>Обработчик получения события о разворачивании левой панели</summary>
    private void FLeftPanel_OnExpand(object sender, EventArgs e)
    {
      // Expanding restores splRight only when LeftResizeEnabled is true.
      splRight.Enabled = FLEFTResize;
    }

    public virtual void AddLeftPanel(Control control)
    {
      FLeftPanel.AddToPanel(control);
    }

    /// <summary>
    /// Returns a Panel class or controlin it to which another control can be added
    /// it modifies the norrmal behavious, the task is that the panel must resize when content is collaps/expanded
    /// </summary>
    public virtual Control LeftPanelRoomer
    {
      get{return FLeftPanel.Roomer;}
    }

    /// <summary>
    /// Форма,власника левой панели
    /// </summary>
    public ApplicationPanel LeftPanelForm
    {
      get{return FLeftForm;}
      set
      {
        FLeftForm = value;
        // Only a non-null form renames the left header, so clearing the form leaves the previous
        // title shown.
        if (value != null){FLeftPanel.Text = value.Text;}
      }
    }

    /// <summary>
    /// Раскрыта ли верхняя панель
    /// </summary>
    public bool TopPanelExpanded
    {
      get{return FTopPanel.Expanded;}
      set{FTopPanel.Expanded = value;}
    }

    public bool TopPanelVisible
    {
      get{return FTopPanel.Visible;}
      set
      {
        SuspendLayout();
        FTopPanel.Visible = value;
        // The top area is the only one of the four side areas whose splitter name matches its
        // side.
        if(FTopPanel.Visible && FTopPanel.Expanded)
        {
          splTop.Enabled = FTOPResize;
        }
        else
        {
          splTop.Enabled = false;
        }

        ResumeLayout(true);
      }
    }

    public bool TopResizeEnabled
    {
      get{return FTOPResize;}
      set
      {
        FTOPResize = value;
        // This writes splTop directly, so the next collapse or Visible change decides its state
        // again.
        splTop.Enabled = value;
      }
    }

    ///<summary>Обработчик получения события о сворачивании верхней панели</summary>
    private void FTopPanel_OnCollapse(object sender, EventArgs e)
    {
      splTop.Enabled = false;
    }

    ///<summary>Обработчик получения события о разворачивании верхней панели</summary>
    private void FTopPanel_OnExpand(object sender, EventArgs e)
    {
      // Expanding restores splTop only when TopResizeEnabled is true.
      splTop.Enabled = FTOPResize;
    }

    public virtual void AddTopPanel(Control control)
    {
      FTopPanel.AddToPanel(control);
    }

    /// <summary>
    /// Returns a Panel class or controlin it to which another control can be added
    /// it modifies the norrmal behavious, the task is that the panel must resize when content is collaps/expanded
    /// </summary>
    public virtual Control TopPanelRoomer
    {
      get{return FTopPanel.Roomer;}
    }

    /// <summary>
    /// Форма,владеющая верхней панелью
    /// </summary>
    public ApplicationPanel TopPanelForm
    {
      get{return FTopForm;}
      set
      {
        FTopForm = value;
        if (value != null){FTopPanel.Text = value.Text;}
      }
    }

    /// <summary>
    /// Раскрыта ли нижняя панель
    /// </summary>
    public bool BottomPanelExpanded
    {
      get{return FBottomPanel.Expanded;}
      set{FBottomPanel.Expanded = value;}
    }

    public bool BottomPanelVisible
    {
      get{return FBottomPanel.Visible;}
      set
      {
        SuspendLayout();
        FBottomPanel.Visible = value;
        // Like the other sides, both conditions must hold before BottomResizeEnabled is consulted;
        // hidden or collapsed always disables splBottom.
        if(FBottomPanel.Visible && FBottomPanel.Expanded)
        {
          splBottom.Enabled = FBOTTOMResize;
        }
        else
        {
          splBottom.Enabled = false;
        }
        ResumeLayout(true);
      }
    }

    public bool BottomResizeEnabled
    {
      get{return FBOTTOMResize;}
      set
      {
        FBOTTOMResize = value;
        // splBottom follows value at once, whatever the bottom area's visibility or expansion.
        splBottom.Enabled = value;
      }
    }

    ///<summary>Обработчик получения события о сворачивании нижней панели</summary>
    private void FBottomPanel_OnCollapse(object sender, EventArgs e)
    {
      splBottom.Enabled = false;
    }

    ///<summary>Обработчик получения события о разворачивании нижней панели</summary>
    private void FBottomPanel_OnExpand(object sender, EventArgs e)
    {
      // Expanding restores splBottom only when BottomResizeEnabled is true.
      splBottom.Enabled = FBOTTOMResize;
    }

    public virtual void AddBottomPanel(Control control)
    {
      FBottomPanel.AddToPanel(control);
    }

    /// <summary>
    /// Returns a Panel class or controlin it to which another control can be added
    /// it modifies the norrmal behavious, the task is that the panel must resize when content is collaps/expanded
    /// </summary>
    public virtual Control BottomPanelRoomer
    {
      get{return FBottomPanel.Roomer;}
    }

    /// <summary>
    /// Форма,владелица панели
    /// </summary>
    public ApplicationPanel BottomPanelForm
    {
      get{return FBottomForm;}
      set
      {
        FBottomForm = value;
        if (value != null){FBottomPanel.Text = value.Text;}
      }
    }

    /// <summary>
    /// Returns a Panel class or controlin it to which another control can be added
    /// it modifies the norrmal behavious, the task is that the panel must resize when content is collaps/expanded
    /// </summary>
    public override Control MainPanelRoomer
    {
      // This overrides the base member, so any code that goes through MainPanelRoomer gets the
      // fill element's Roomer.
      get{return FMainPanel.Roomer;}
    }

    /// <summary>
    /// The main area has no expanded, visible or resize members here; only its form and header text
    /// are managed.
    /// </summary>
    public ApplicationPanel MainPanelForm
    {
      get{return FMainForm;}
      set
      {
        FMainForm = value;
        if (value != null){FMainPanel.Text = value.Text;}
      }
    }
  }
}
