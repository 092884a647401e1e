using System;
using core;
using guicore.controls.panels;

namespace guicore.controls.element
{
  public partial class TitleToolStrip
  {
    private void closeButton_Click (object sender, EventArgs e)
    {
      panel.Close ();
    }

    /// <summary>
    /// Docks the panel at a side of the main window, or takes a docked panel back into the workspace
    /// </summary>
    private void closeDockedButton_Click (object sender, EventArgs e)
    {
      if (panel.PanelState == PanelState.Dockable)
      {
        panel.PanelState = PanelState.Normal;
      }
      else
      {
        panel.PanelState = PanelState.Dockable;
      }
    }

    private void renameButton_Click (object sender, EventArgs e)
    {
      ToEdit ();
    }
  }
}
