using System;

using controls;
using controls.element;
using controls.settings;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;

using interfaces;

using utils;
using utils.resources;
using utils.settings;

using System.ComponentModel;
using System.Windows.Forms;


namespace App.Charting
{
  /// <summary>
  /// This form is used to control the settings of the chart panel.
  /// </summary>
  internal partial class SettingsDialog : StyledForm, ILocalizable
  {
    #region Data members.
    // Section-left/ section-right.
    private Panel panel_right;
    private Splitter splitter;
    // Navigator.
    private TreeControl treeControl;
    private System.Collections.Hashtable settingsByNode;
    private Node nodeSettings;
    private Node nodeDrawings;
    // Templates.
    private Node nodeTemplates;
    private Node nodeUserTemplates;
    // Property grid.
    private controls.settings.PropertiesEditor propertyGrid;
    // Buttons.
    private MyButton buttonCancel;
    private MyButton buttonOK;
    // Other.
    private ChartControl chartControl;
    private object selectedObject;
    private System.ComponentModel.IContainer components;
    #endregion

    #region Overrides
    protected override void OnShown(EventArgs e)
    {
      treeControl.Focus();
    }
    #endregion
    #region Properties.
    ///<summary> Returns/ sets the current style of the form. </summary>
    public override VisualStyle Style
    {
      set
      {
        base.Style = value;
        this.BackColor = getFormBackColor(value);
        foreach (Control control1 in Controls)
        {
          ApplyStyleToControl(control1, value);
          foreach (Control control2 in control1.Controls)
          {
            ApplyStyleToControl(control2, value);
            foreach (Control control3 in control2.Controls)
            {
              ApplyStyleToControl(control3, value);
              foreach (Control control4 in control3.Controls)
              {
                ApplyStyleToControl(control4, value);
                foreach (Control control5 in control4.Controls)
                  ApplyStyleToControl(control5, value);
              }
            }
          }
        }
      }
      get
      {
        return base.Style;
      }
    }
    #endregion
    #region Methods.
    public void Localize(string locale)
    {
      string resource = ResourceConverter.GetString(StringDecryptor.DecryptString048(), new object[0]);
      this.Text = resource + StringDecryptor.DecryptString371() + ResourceConverter.GetString(StringDecryptor.DecryptString372(), new object[0]);
      this.buttonOK.Text = ResourceConverter.GetString(StringDecryptor.DecryptString347(), new object[0]);
      this.buttonCancel.Text = ResourceConverter.GetString(StringDecryptor.DecryptString348(), new object[0]);
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }
    #endregion
  }
}
