/*
 * Context menu whose items are the layout table's group menu items, refilled by HasItems and
 * retitled on each opening from the resource key stored in each item's Tag.
 */
using System.Windows.Forms;
using System.ComponentModel;

using App.Forms;

namespace App.Layout
{
    internal class LocalizedMenu : LayoutTableContextMenu
    {
        internal LocalizedMenu(guicore.controls.element.LayoutTable table) :base(table)
		{
        }

        /// <summary>
        /// Fills the menu with the grouping keys of the table; true if there are any
        /// </summary>
        internal bool HasItems()
        {
            Items.Clear();
            System.Collections.Generic.List<ToolStripItem> items = Table.GroupMenuItems;
            if (items != null)
            {
                Items.AddRange(items.ToArray());
            }
            return Items.Count > 0;
        }

        protected override void OnOpening(CancelEventArgs e)
        {
            foreach (ToolStripItem item in this.Items)
            {
                // Items without a Tag fall back to a fixed key, so every item still gets a
                // translated text.
                string id = item.Tag != null ? item.Tag.ToString() : StringTable.LoadText109();
                
                item.Text = utils.resources.ResourceConverter.GetString(id);
            }
        }
    }
}
