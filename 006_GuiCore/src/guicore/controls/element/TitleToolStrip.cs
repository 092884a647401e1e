/*
 * Draws a panel's title bar inside the panel as a tool strip. It holds an icon, a link-code
 * button, the caption with an in-place editor and an amount text, with rename, close and
 * close-docked buttons on the right. Bit masks set which items are visible and enabled: 0x1
 * rename, 0x2 close, 0x4 close docked, 0x8 maximize, 0x10 normal, 0x20 minimize, 0x40 link, 0x100
 * icon, and 0x80 allows rename editing. The panel's state-change event rewrites the enabled mask.
 * The right-click menu and the link menu keep resource keys in their Tags, which choose the action
 * in the click handlers and give the localized texts in Localize.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

using util = utils;
using guicore.controls.panels;
using core;
using interfaces;
using guicore.interfaces;
using utils.resources;
using App.Forms;


namespace guicore.controls.element
{
  /// <summary>
  /// Item that visualizes the form title within the form.
  /// </summary>
  public partial class TitleToolStrip : ToolStrip, ILocalizable
  {
    // HitTest constants for mouse drag check
    public const int HT_CAPTION = 0x2;

    /// <summary>
    /// The panel whose title this is. Its name, state, thin-header flag and link code are read and
    /// changed from here.
    /// </summary>
    private ApplicationPanel panel;
    private ToolStripButton renameButton;
    private ToolStripButton closeButton;
    private ToolStripButton closeDockedButton;
    private ToolStripSeparator buttonSeparator;
    private ToolStripButton normalButton;
    private ToolStripButton minimizeButton;
    private ToolStripButton maximizeButton;
    private ToolStripLabel iconLabel;
    private ToolStripButton linkButton;
    private ToolStripLabel captionLabel;
    private ToolStripTextBox captionEditor;
    private ToolStripLabel amountLabel;
    private ToolStripMenuItem minimizeMenu;
    private ToolStripMenuItem normalMenu;
    private ToolStripMenuItem maximizeMenu;
    private ToolStripMenuItem thinModeMenu;
    private ToolStripMenuItem renameMenu;
    private ContextMenuStrip titleMenu;
    private ContextMenuStrip linkMenu;
    private bool pressed;
    /// <summary>
    /// True while the caption editor is open. ToTitle uses it so that only the first of Return,
    /// Escape or lost focus ends an edit.
    /// </summary>
    private bool editing;

    [DllImport("user32.dll")]
    public static extern int SendMessage(
      IntPtr hWnd, // handle to destination window
      int Msg, // message
      uint wParam, // first message parameter
      uint lParam // second message parameter
    );

    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();

    /// <summary>
    /// Packs y into the high 16 bits and x into the low 16. x is masked so a negative value cannot
    /// spill into y: x = 5, y = 3 gives 0x00030005.
    /// </summary>
    private uint MAKEPOINT(int x, int y)
    {
     return (uint) (y << 16 | x & 0xffff);
    }
    
    public override bool PreProcessMessage(ref Message msg)
    {
      return base.PreProcessMessage (ref msg);
    }
    
    public TitleToolStrip (ApplicationPanel form)
    {
      this.Dock = DockStyle.Top;
      this.AutoSize = false;
      this.Height = 19;
      this.Padding = new Padding (2, 0, 0, 0);
      this.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
      // Assigned before InitializeStrip, which reads panel.LinkCode to build the link button.
      panel = form;
      ShowItemToolTips = false;
      // Keeps the enabled mask in step with the panel's state, through OnPanelStateChanged.
      panel.PanelStateChangedEvent += new core.interfaces.PanelStateChangeHandler (OnPanelStateChanged);
      ImageScalingSize = new Size (16, 16);
      GripStyle = ToolStripGripStyle.Hidden;
      InitializeComponent ();
      InitializeStrip ();
      // Valid only after InitializeStrip, which creates titleMenu.
      ContextMenuStrip = titleMenu;

      // All items are added in one layout pass. Each is placed left or right by the Alignment set
      // in InitializeStrip.
      SuspendLayout ();

      Items.Add (renameButton);
      Items.Add (closeDockedButton);
      Items.Add (closeButton);
      Items.Add (buttonSeparator);
      Items.Add (maximizeButton);
      Items.Add (normalButton);
      Items.Add (minimizeButton);
      Items.Add (iconLabel);
      Items.Add (linkButton);
      Items.Add (captionEditor);
      Items.Add (captionLabel);
      Items.Add (amountLabel);
      
      ResumeLayout ();
    }

    public TitleToolStrip (ApplicationPanel form, bool linkBox, bool minimizeBox, bool maximizeBox)
    {
    }


    /// <summary>
    /// Mask of the items that may be shown at all. VisibleButtons is limited to it, and ThinMode
    /// restores from it.
    /// </summary>
    private int setVisibleButtons = 0;

    /// <summary>
    /// Sets panel buttons that are visible
    /// </summary>
    public int SetVisibleButtons
    {
      set
      {
        // Stored before applying, because the VisibleButtons setter masks with this field.
        setVisibleButtons = value;
        VisibleButtons = value;
      }
      get
      {
        return setVisibleButtons;
      }
    }

    private int visibleButtons;

    /// <summary>
    /// Gets or sets what buttons are visible
    /// </summary>
    public virtual int VisibleButtons
    {
      set
      {
        // The getter returns value masked by SetVisibleButtons, while each item below is shown
        // according to value itself.
        visibleButtons = value & setVisibleButtons;
        bool visibleValue = false;
        bool set;
        set = ((value&0x0001)>0);
        renameButton.Visible = set;visibleValue|=set;
        set = ((value&0x0002)>0);
        closeButton.Visible = set;visibleValue|=set;
        set = ((value&0x0004)>0);
        closeDockedButton.Visible = set;visibleValue|=set;
        set = ((value&0x0008)>0);
        // The maximize, normal and minimize bits show only the title-menu entries; the three
        // matching buttons are always hidden here.
        maximizeMenu.Visible = set; maximizeButton.Visible = false; visibleValue|=set;
        set = ((value&0x0010)>0);
        normalMenu.Visible = set; normalButton.Visible = false; visibleValue|=set;
        set = ((value&0x0020)>0);
        minimizeButton.Visible = false;
        minimizeMenu.Visible = set; visibleValue|=set;
        // The separator shows when any bit from 0x1 to 0x20 is set. For example, value 0x40 (link
        // only) leaves it hidden.
        buttonSeparator.Visible = visibleValue;
        linkButton.Visible = ((value&0x0040)>0);
        iconLabel.Visible = ((value&0x0100)>0) ;
      }
      get
      {
        return visibleButtons;
      }
    }

    private int enabledButtons;

    /// <summary>
    /// Gets or sets what buttons are enabled
    /// </summary>
    public int EnabledButtons
    {
      set
      {
        // This mask is not limited by any other. Each state bit drives both the menu entry and the
        // button.
        enabledButtons = value;
        renameButton.Enabled = ((value&0x0001)>0);
        closeButton.Enabled = ((value&0x0002)>0);
        closeDockedButton.Enabled = ((value&0x0004)>0);
        maximizeMenu.Enabled = ((value&0x0008)>0);
        maximizeButton.Enabled = ((value&0x0008)>0);
        normalButton.Enabled = ((value&0x0010)>0);
        normalMenu.Enabled = ((value&0x0010)>0);
        minimizeMenu.Enabled = ((value&0x0020)>0);
        minimizeButton.Enabled = ((value&0x0020)>0);
        linkButton.Enabled = ((value&0x0040)>0);
        iconLabel.Enabled = ((value&0x0100)>0);
      }
      get
      {
        return enabledButtons;
      }
    }
    
    private bool locked;
    
    /// <summary>
    /// Gets or sets the lock status of the title bar
    /// </summary>
    public bool Locked
    {
      set
      {
        locked = value;
      }
      get
      {
        return locked;
      }
    }    
    
    private void InitializeStrip ()
    {
      // All images are looked up by resource key, and the casts assume each resource is a bitmap.
      System.Drawing.Bitmap imgRen = (System.Drawing.Bitmap) ResourceConverter.GetResource(StringTable.LoadText325());
      System.Drawing.Bitmap imgClD = (System.Drawing.Bitmap)ResourceConverter.GetResource(StringTable.LoadText320());
       // close button for new mdi
      System.Drawing.Bitmap imgClose = (System.Drawing.Bitmap) ResourceConverter.GetResource(StringTable.LoadText326());
       // minimize button for new mdi
      System.Drawing.Bitmap imgMin = (System.Drawing.Bitmap) ResourceConverter.GetResource(StringTable.LoadText327());
       // minimized state
      System.Drawing.Bitmap imgMins = (System.Drawing.Bitmap) ResourceConverter.GetResource(StringTable.LoadText328());
       // maximized state
      System.Drawing.Bitmap imgMaxs = (System.Drawing.Bitmap) ResourceConverter.GetResource(StringTable.LoadText329());

      titleMenu = new ContextMenuStrip ();
      // Check marks are refreshed each time this menu opens.
      titleMenu.Opening += new CancelEventHandler (title_cmsMain_Opening);

      thinModeMenu = new ToolStripMenuItem ();
      // The Tag holds a resource key that Localize turns into the text. For the state entries, the
      // Tag also chooses the action in stateMenu_Click.
      thinModeMenu.Tag = StringTable.LoadText330();
      thinModeMenu.Click += new EventHandler (thinModeMenu_Click);
      
      minimizeMenu = new ToolStripMenuItem ();
      minimizeMenu.Tag = StringTable.LoadText324();
      minimizeMenu.Click += new EventHandler(stateMenu_Click);
      maximizeMenu = new ToolStripMenuItem ();
      maximizeMenu.Tag = StringTable.LoadText323();
      maximizeMenu.Click += new EventHandler(stateMenu_Click);
      normalMenu = new ToolStripMenuItem ();
      normalMenu.Tag = StringTable.LoadText322();
      normalMenu.Click += new EventHandler(stateMenu_Click);

      renameMenu = new ToolStripMenuItem ();
      renameMenu.Tag = StringTable.LoadText331();
      renameMenu.Click += new EventHandler (renameMenu_Click);
      
      titleMenu.Items.Add (renameMenu);
      titleMenu.Items.Add (thinModeMenu);
      titleMenu.Items.Add (minimizeMenu);
      titleMenu.Items.Add (normalMenu);
      titleMenu.Items.Add (maximizeMenu);
          
      iconLabel = new ToolStripLabel ();
      iconLabel.DisplayStyle = ToolStripItemDisplayStyle.Image;

      captionLabel = new ToolStripLabel ();
      captionLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
      captionLabel.Font = new Font (FontFamily.GenericSansSerif, 11, FontStyle.Regular, GraphicsUnit.Pixel);
      
      amountLabel = new ToolStripLabel();
      amountLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
      amountLabel.Alignment = ToolStripItemAlignment.Left;
      amountLabel.Font = new Font(FontFamily.GenericSansSerif, 11, FontStyle.Regular, GraphicsUnit.Pixel);
      amountLabel.Text = "";

      buttonSeparator = new ToolStripSeparator ();
      buttonSeparator.Alignment = ToolStripItemAlignment.Right;

      // Hidden until ToEdit shows it in place of the caption label.
      captionEditor = new ToolStripTextBox ();
      captionEditor.Alignment = ToolStripItemAlignment.Left;
      captionEditor.Font = new Font (FontFamily.GenericSansSerif, 11, FontStyle.Regular,GraphicsUnit.Pixel);
      captionEditor.Visible = false;
      captionEditor.LostFocus += new EventHandler (title_tbEditor_LostFocus);
      captionEditor.KeyDown += new KeyEventHandler (title_tbEditor_KeyDown); 
      
      closeButton = new ToolStripButton ();
      closeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
      closeButton.Alignment = ToolStripItemAlignment.Right;
      closeButton.ImageScaling = ToolStripItemImageScaling.None;
      closeButton.Tag = StringTable.LoadText332();
      closeButton.Image = imgClose;
      closeButton.AutoSize = false;
      closeButton.Size = new Size (17, 17);
      closeButton.Click +=  new EventHandler (closeButton_Click);

      closeDockedButton = new ToolStripButton ();
      closeDockedButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
      closeDockedButton.Alignment = ToolStripItemAlignment.Right;
      closeDockedButton.ImageScaling = ToolStripItemImageScaling.None;
      closeDockedButton.Tag = StringTable.LoadText333();
      closeDockedButton.Image = imgClD;
      closeDockedButton.AutoSize = false;
      closeDockedButton.Size = new Size (17, 17);
      closeDockedButton.Click += new EventHandler (closeDockedButton_Click);
      
      renameButton = new ToolStripButton ();
      renameButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
      renameButton.Alignment = ToolStripItemAlignment.Right;
      renameButton.Tag = StringTable.LoadText334();
      renameButton.ImageScaling = ToolStripItemImageScaling.None;
      renameButton.Image = imgRen;
      renameButton.AutoSize = false;
      renameButton.Size = new Size (17, 17);
      renameButton.Click += new EventHandler (renameButton_Click);
            
      normalButton = new ToolStripButton ();
      normalButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
      normalButton.Alignment = ToolStripItemAlignment.Right;
      normalButton.ImageScaling = ToolStripItemImageScaling.None;
      normalButton.Image = imgMin;
      normalButton.AutoSize = false;
      normalButton.Size = new Size (17, 17);
      // Same tag as normalMenu, so the button and the menu entry take the same path in
      // stateMenu_Click.
      normalButton.Tag = StringTable.LoadText322();
      normalButton.Enabled = false;
      normalButton.Click += new EventHandler (stateMenu_Click);
      
      minimizeButton = new ToolStripButton ();
      minimizeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
      minimizeButton.Alignment = ToolStripItemAlignment.Right;
      minimizeButton.ImageScaling = ToolStripItemImageScaling.None;
      minimizeButton.Image = imgMins;
      minimizeButton.AutoSize = false;
      minimizeButton.Size = new Size (17, 17);
      minimizeButton.Tag = StringTable.LoadText324();
      minimizeButton.Click += new EventHandler (stateMenu_Click);
 
      maximizeButton = new ToolStripButton ();
      maximizeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
      maximizeButton.Alignment = ToolStripItemAlignment.Right;
      maximizeButton.ImageScaling = ToolStripItemImageScaling.None;
      maximizeButton.Image = imgMaxs;
      maximizeButton.AutoSize = false;
      maximizeButton.Size = new Size (17, 17);
      maximizeButton.Tag = StringTable.LoadText323();
      maximizeButton.Click += new EventHandler (stateMenu_Click);

      linkButton = new ToolStripButton ();
      linkButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText; // the art is lost: the link code's name shows beside it
      linkButton.Alignment = ToolStripItemAlignment.Left;
      linkButton.ImageScaling = ToolStripItemImageScaling.None;
      linkButton.Visible = false;
      // Enabled only when the application settings allow linking.
      linkButton.Enabled = BaseApplication.App.Settings.UseLinking;
      // The link code is the resource key for both the image and the text.
      linkButton.Image = (System.Drawing.Bitmap) ResourceConverter.GetResource (panel.LinkCode);
      linkButton.Text = ResourceConverter.GetString (panel.LinkCode);
      linkButton.Click += new EventHandler (linkCodeButton_Click);
      linkButton.AutoToolTip = false;
      linkButton.Tag = StringTable.LoadText335();
      
      // linkCode menu:
      
      linkMenu = new ContextMenuStrip ();
      
      // Each entry's Tag is a link code. linkMenu_Click assigns it to the panel, and it also keys
      // the entry's image and, in Localize, its text.
      ToolStripMenuItem menuLink;

      menuLink = new ToolStripMenuItem ();
      menuLink.Tag = StringTable.LoadText336();
      menuLink.Image = (System.Drawing.Bitmap)ResourceConverter.GetResource(StringTable.LoadText336());
      menuLink.Click += new EventHandler(linkMenu_Click);
      linkMenu.Items.Add (menuLink);
      
      menuLink = new ToolStripMenuItem ();
      menuLink.Tag = StringTable.LoadText337();
      menuLink.Image = (System.Drawing.Bitmap)ResourceConverter.GetResource(StringTable.LoadText337());
      menuLink.Click += new EventHandler (linkMenu_Click);
      linkMenu.Items.Add (menuLink);

      menuLink = new ToolStripMenuItem ();
      menuLink.Tag = StringTable.LoadText338();
      menuLink.Image = (System.Drawing.Bitmap)ResourceConverter.GetResource(StringTable.LoadText338());
      menuLink.Click += new EventHandler (linkMenu_Click);
      linkMenu.Items.Add (menuLink);

      menuLink = new ToolStripMenuItem ();
      menuLink.Tag = StringTable.LoadText339();
      menuLink.Image = (System.Drawing.Bitmap)ResourceConverter.GetResource(StringTable.LoadText339());
      menuLink.Click += new EventHandler (linkMenu_Click);
      linkMenu.Items.Add (menuLink);

      menuLink = new ToolStripMenuItem ();
      menuLink.Tag = StringTable.LoadText340();
      menuLink.Image = (System.Drawing.Bitmap)ResourceConverter.GetResource(StringTable.LoadText340());
      menuLink.Click += new EventHandler (linkMenu_Click);
      linkMenu.Items.Add (menuLink);

      menuLink = new ToolStripMenuItem ();
      menuLink.Tag = StringTable.LoadText341();
      menuLink.Image = (System.Drawing.Bitmap)ResourceConverter.GetResource(StringTable.LoadText341());
      menuLink.Click += new EventHandler (linkMenu_Click);
      linkMenu.Items.Add (menuLink);

      menuLink = new ToolStripMenuItem ();
      menuLink.Tag = StringTable.LoadText342();
      menuLink.Image = (System.Drawing.Bitmap)ResourceConverter.GetResource(StringTable.LoadText342());
      menuLink.Click += new EventHandler (linkMenu_Click);
      linkMenu.Items.Add (menuLink);

      menuLink = new ToolStripMenuItem ();
      menuLink.Tag = StringTable.LoadText343();
      menuLink.Image = (System.Drawing.Bitmap)ResourceConverter.GetResource(StringTable.LoadText343());
      menuLink.Click += new EventHandler (linkMenu_Click);
      linkMenu.Items.Add (menuLink);

   }
   
    private void linkCodeButton_Click (object sender, EventArgs e)
    {
      // Opens at the mouse position rather than under the button.
      linkMenu.Show(Cursor.Position);
    }
    
    private void title_tbEditor_LostFocus (object sender, EventArgs e)
    {
      ToTitle (true);
    }
    
    private void title_tbEditor_KeyDown (object sender, KeyEventArgs e)
    {
      // Return commits and Escape discards; both hide the editor.
      if (e.KeyCode == Keys.Return) ToTitle (true);
      if (e.KeyCode == Keys.Escape) ToTitle (false);
    }
    
    private void ToTitle (bool ok)
    {
      // Hiding the editor can raise LostFocus, which calls back here. Clearing editing first makes
      // that second call return, so an Escape does not end up committing.
      if (!editing) return;
      editing = false;
      if (ok)
      {
        panel.VisName = captionEditor.Text;
        panel.Renamed = true;
        captionLabel.Text = captionEditor.Text;

        // Refreshes the workspace's layout menu after the rename.
        panel.WorkSpace.FillMenu(MenuGroup.Layout);
      }
      
      captionEditor.Visible = false;
      // In thin mode the caption stays hidden.
      captionLabel.Visible = !ThinMode;
    }
    
    private void ToEdit ()
    {
      // Editing works only when bit 0x80 is in the stored mask, which needs it in both the last
      // value and SetVisibleButtons.
      if ((VisibleButtons&0x0080)>0)
      {
        editing = true;
        captionLabel.Visible = false;
        captionEditor.Visible = true;
        captionEditor.Text = panel.VisName;
        captionEditor.SelectAll ();
        captionEditor.Focus ();
      }
    }
    
    private void stateMenu_Click (object sender, EventArgs e)
    {
      // The tag is compared with the string-table texts used when the items were tagged. A tag
      // that matches none does nothing.
      string menuState = (string)((ToolStripItem)sender).Tag;
      if (menuState == StringTable.LoadText322()) panel.PanelState = PanelState.Normal;
      else if (menuState == StringTable.LoadText323()) panel.PanelState = PanelState.Maximized;
      else if (menuState == StringTable.LoadText324()) panel.PanelState = PanelState.Minimized;
    }

    private void OnPanelStateChanged (object sender, PanelState oldState, PanelState currentState)
    {
      switch (currentState)
      {
        // Each assignment runs the EnabledButtons setter, which resets every item's Enabled flag.
        // Here 46 = 0x2E turns on close, close docked, maximize and minimize, then 16 clears
        // normal. From 0x7F this gives 0x6F.
        case PanelState.Normal:
          normalButton.Enabled = false;
          EnabledButtons |= 46;
          EnabledButtons &= ~16;
          break;
        // 54 = 0x36 enables close, close docked, normal and minimize; 8 then disables maximize.
        case PanelState.Maximized:
          EnabledButtons |= 54;
          EnabledButtons &= ~8;
          break;
        // 24 = 0x18 enables maximize and normal; 38 = 0x26 then disables close, close docked and
        // minimize.
        case PanelState.Minimized:
          EnabledButtons |= 24;
          EnabledButtons &= ~38;
          break;
      }
    }
 
    private void linkMenu_Click (object sender, EventArgs e)
    {
      // The tag is the link code, and the panel takes it from here.
      panel.LinkCode = (string) ((ToolStripMenuItem)sender).Tag;
    }
    
    /// <summary>
    /// True when the point lies on any visible, enabled button of the strip, not only the link
    /// button.
    /// </summary>
    private bool MouseUpOnLinkButton (MouseEventArgs e)
    {
      Point p = e.Location;
      foreach (ToolStripItem it in Items)
      {
        ToolStripButton bt = it as ToolStripButton;
        if (bt != null)
        if (bt.Bounds.Contains(p) && bt.Visible && bt.Enabled) return true;
      }
      return false;
    }
    
    private void title_cmsMain_Opening (object sender, CancelEventArgs e)
    {
      // Syncs the check marks with the current state just before the menu shows. Exactly one state
      // entry is checked when the state is one of the three.
      thinModeMenu.Checked = ThinMode;
      PanelState menuState = panel.PanelState;
      if (menuState == PanelState.Normal) normalMenu.Checked = true; else normalMenu.Checked = false;
      if (menuState == PanelState.Minimized) minimizeMenu.Checked = true; else minimizeMenu.Checked = false;
      if (menuState == PanelState.Maximized) maximizeMenu.Checked = true; else maximizeMenu.Checked = false;
        
    }
    
    private void thinModeMenu_Click (object sender, EventArgs args)
    {
      // Toggles the panel's flag only; this strip's ThinMode is not changed here.
      panel.ThinHeader = !panel.ThinHeader;
    }

    private void renameMenu_Click (object sender, EventArgs args)
    {
      ToEdit ();
    }

    /// <summary>
    /// Sets link code image in the link button
    /// </summary>
    public void SetLinkCode (string linkCode)
    {
      // Same lookup as in InitializeStrip, done for a new link code.
      linkButton.Image = (System.Drawing.Bitmap)ResourceConverter.GetResource(linkCode);
      linkButton.Text = ResourceConverter.GetString(linkCode);
    }
    
    /// <summary>
    /// Like MouseUpOnLinkButton but ignores Enabled, so a disabled visible button also counts.
    /// </summary>
    private bool MouseUpOnButton (MouseEventArgs e)
    {
      Point p = e.Location;
      foreach (ToolStripItem it in Items)
      {
        ToolStripButton bt = it as ToolStripButton;
        if (bt != null)
            if (bt.Bounds.Contains(p) && bt.Visible) return true;
      }
      return false;
    }
    
    /// <summary>
    /// Sets the title bar icon
    /// </summary>
    public Icon Icon
    {
      set
      {
        // Converted to a bitmap because the label shows an image.
        iconLabel.Image = value.ToBitmap();
      }
    }
    
    /// <summary>
    /// Sets the title bar caption
    /// </summary>
    public string Caption
    {
      get
      {
        return captionLabel.Text;
      }
      set
      {
        captionLabel.Text = value;
      }
    }    
    
    /// <summary>
    /// Sets the title bar amount text
    /// </summary>
    public string AmountText
    {
      get
      {
        return amountLabel.Text;
      }
      set
      {
        amountLabel.Text = value;
      }
    }

    private bool thin = false;

    /// <summary>
    /// Gets or sets the ThinMode status of the title bar 
    /// </summary>
    public virtual bool ThinMode
    {
      set
      {
        thin = value;
        if (value)
        {
          // The strip becomes 4 pixels high with a hand cursor, and all items are hidden.
          Height = 4;
          Cursor = Cursors.Hand;
          foreach (ToolStripItem it in Items)
            it.Visible = false;
        }
        else
        {
          Cursor = Cursors.Default;
          // Restores the normal height. All items are shown first and then trimmed.
          Height = 19;
          foreach (ToolStripItem it in Items)
            it.Visible = true;
          // The editor stays hidden. VisibleButtons then hides whatever the SetVisibleButtons mask
          // leaves out, while the caption and amount labels stay shown.
          captionEditor.Visible = false;
          VisibleButtons = SetVisibleButtons;
        }
      }
      get
      {
        return thin;
      }
    }
    
    protected override void OnPaintBackground(PaintEventArgs e)
    {
      base.OnPaintBackground(e);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    
    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container ();
      new ComponentLocalizer (typeof (TitleToolStrip));

      this.SuspendLayout();

      this.ResumeLayout(false);
    }
    #endregion
    #endregion
    /// <summary>
    /// Sets the text of each title-menu and link-menu entry from its Tag. Entries with a null Tag
    /// keep their text, and the strip's own buttons are not touched.
    /// </summary>
    public void Localize(string locale)
    {
      String tag;
      foreach (var item in this.titleMenu.Items)
      {
        var tsmi = item as ToolStripMenuItem;

        if (null != tsmi)
        {
          tag = (String)tsmi.Tag;
          if (tag != null) tsmi.Text = ResourceConverter.GetString(tag);
        }

      }

      // Every item added to linkMenu in InitializeStrip is a ToolStripMenuItem, and this loop's
      // cast relies on that.
      foreach (ToolStripMenuItem menu in this.linkMenu.Items)
      {
        tag = (String)menu.Tag;
        if (tag != null) menu.Text = ResourceConverter.GetString(tag);
      }
    }
  }
}
