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
    /// Colors of the cells
    /// </summary>
    private ICloneable FColors;

    /// <summary>
    /// Visual settings of the cells
    /// </summary>
    private ICloneable FVisual;

    /// <summary>
    /// Width of the cells
    /// </summary>
    private int FCellSizeWidth;

    /// <summary>
    /// Height of the cells
    /// </summary>
    private int FCellSizeHeight;

    public PanelSettings()
    {
      
    }

    /// <summary>
    /// Colors of the cells
    /// </summary>
    public ICloneable Colors
    {
      // The getter carries 1 and the setter 2 under the same key, as every property here does.
      [utils.settings.ObjectConverter("lps1", 1)]
      get { return FColors; }
      [utils.settings.ObjectConverter("lps1", 2)]
      set { FColors = value; }
    }

    /// <summary>
    /// Visual settings of the cells
    /// </summary>
    public ICloneable Visual
    {
      [utils.settings.ObjectConverter("lps2", 1)]
      get { return FVisual; }
      [utils.settings.ObjectConverter("lps2", 2)]
      set { FVisual = value; }
    }

    public int CellSizeWidth
    {
      [utils.settings.XmlValueCoverter("lps3", typeof(int), 1)]
      get { return FCellSizeWidth; }
      [utils.settings.XmlValueCoverter("lps3", typeof(int), 2)]
      set { FCellSizeWidth = value; }
    }

    public int CellSizeHeight
    {
      [utils.settings.XmlValueCoverter("lps4", typeof(int), 1)]
      get { return FCellSizeHeight; }
      [utils.settings.XmlValueCoverter("lps4", typeof(int), 2)]
      set { FCellSizeHeight = value; }
    }

    #region ICloneable Members

    /// <summary>
    /// Clone
    /// </summary>
    public object Clone()
    {
      // Clone copies the sizes as values and gets Colors and Visual from their own Clone, so
      // reassigning them on the copy leaves this instance alone.
      PanelSettings set = new PanelSettings();
      set.FCellSizeWidth = FCellSizeWidth;
      set.FCellSizeHeight = FCellSizeHeight;
      if (FColors != null)
      {
        // The cast throws InvalidCastException if the Clone result is not ICloneable; a null field
        // stays null on the copy.
        set.FColors = (ICloneable)FColors.Clone();
      }
      else
      {
        set.FColors = null;
      }

      if (FVisual != null)
      {
        set.FVisual = (ICloneable)FVisual.Clone();
      }
      else
      {
        set.FVisual = null;
      }
      return set;
    }

    #endregion
  }
}
