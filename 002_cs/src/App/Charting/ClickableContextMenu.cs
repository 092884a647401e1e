/*
 * Context menu that passes item clicks to one stored handler instead of the base ItemClicked
 * event.
 */
using interfaces;
using System.Windows.Forms;

namespace App.Charting
{
    internal class ClickableContextMenu : ContextMenuStrip
    {
        private ToolStripItemClickedEventHandler _itemClickedRef;

        #region Life time control

        public ClickableContextMenu(System.ComponentModel.IContainer container) : base(container)
        {
        }

        public ClickableContextMenu()
        {
        }

        #endregion

        /// <summary>
        /// Skips base.OnItemClicked, so ItemClicked subscribers are not notified; a null field
        /// drops the click.
        /// </summary>
        protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
        {
            if (_itemClickedRef != null)
                _itemClickedRef(this, e);
        }
    }
}
