using System;
using System.Windows.Forms;
using guicore.controls;
using guicore.controls.panels;

namespace App.Layout
{
  /// <summary>
  /// Settings
  /// </summary>
  [utils.settings.ClassConverter("lps", typeof(PanelSettings))]
  class PanelSettings: ICloneable
  {
    /// <summary>
    /// Settings for top panel
    /// </summary>
    private ICloneable FTopArgs;

    /// <summary>
    /// Settings for bottom panel
    /// </summary>
    private ICloneable FBottomArgs;

    /// <summary>
    /// Top panel is expanded
    /// </summary>
    private int FTopPanelExpanded;

    /// <summary>
    /// Bottom panel is expanded
    /// </summary>
    private int FBottomPanelExpanded;

    public PanelSettings()
    {
      
    }

    /// <summary>
    /// Colors of the cells
    /// </summary>
    public ICloneable Colors
    {
      [utils.settings.ObjectConverter("lps1", 1)]
      get { return FTopArgs; }
      [utils.settings.ObjectConverter("lps1", 2)]
      set { FTopArgs = value; }
    }

    /// <summary>
    /// Visual settings of the cells
    /// </summary>
    public ICloneable Visual
    {
      [utils.settings.ObjectConverter("lps2", 1)]
      get { return FBottomArgs; }
      [utils.settings.ObjectConverter("lps2", 2)]
      set { FBottomArgs = value; }
    }

    public int CellSizeWidth
    {
      [utils.settings.XmlValueCoverter("lps3", typeof(int), 1)]
      get { return FTopPanelExpanded; }
      [utils.settings.XmlValueCoverter("lps3", typeof(int), 2)]
      set { FTopPanelExpanded = value; }
    }

    public int CellSizeHeight
    {
      [utils.settings.XmlValueCoverter("lps4", typeof(int), 1)]
      get { return FBottomPanelExpanded; }
      [utils.settings.XmlValueCoverter("lps4", typeof(int), 2)]
      set { FBottomPanelExpanded = value; }
    }

    #region ICloneable Members

    /// <summary>
    /// Clone
    /// </summary>
    public object Clone()
    {
      PanelSettings set = new PanelSettings();
      set.FTopPanelExpanded = FTopPanelExpanded;
      set.FBottomPanelExpanded = FBottomPanelExpanded;
      if (FTopArgs != null)
      {
        set.FTopArgs = (ICloneable)FTopArgs.Clone();
      }
      else
      {
        set.FTopArgs = null;
      }

      if (FBottomArgs != null)
      {
        set.FBottomArgs = (ICloneable)FBottomArgs.Clone();
      }
      else
      {
        set.FBottomArgs = null;
      }
      return set;
    }

    #endregion
  }
}
