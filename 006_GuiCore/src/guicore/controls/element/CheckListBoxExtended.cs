/*
 * Makes the protected CheckedListBox item-refresh calls public, for one item by index or for all
 * items.
 */
using System.Windows.Forms;

namespace guicore.controls.element
{
    public class CheckListBoxExtended : CheckedListBox
    {
        public void Refresh(int itemIndex)
        {
            base.RefreshItem(itemIndex);
        }

        public void RefreshAllItems()
        {
            base.RefreshItems();
        }
    }
}
