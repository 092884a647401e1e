using System;
using System.Windows.Forms;
using guicore.controls;
using guicore.controls.panels;
using layout1;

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
