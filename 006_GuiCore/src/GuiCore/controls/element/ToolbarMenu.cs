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

        protected override void OnOpening(CancelEventArgs e)
        {
            foreach (ToolStripItem item in this.Items)
            {
                string id = item.Tag != null ? item.Tag.ToString() : StringTable.LoadText109();
                
                item.Text = utils.resources.ResourceConverter.GetString(id);
            }
        }
    }
}
