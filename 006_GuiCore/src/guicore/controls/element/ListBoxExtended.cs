using System.Windows.Forms;

namespace guicore.controls.element
{
  public class ListBoxExtended: ListBox
  {
    #region ListBox implementation
    ///<summary>Рефреш одного элемента (метод защиненый, вытаскиывем)</summary>
    public void Refresh(int itemIndex)
    {
      // Exposes the protected RefreshItem so callers can redraw one item.
      RefreshItem(itemIndex);
    }
    #endregion
  }
}
