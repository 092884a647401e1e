/*
 * Menu item that passes clicks on its drop-down items to one stored handler instead of the base
 * event.
 */
using System.Windows.Forms;

namespace App.Charting
{
    internal class ClickableMenuItem : ToolStripMenuItem
    {
        private ToolStripItemClickedEventHandler _itemClickedRef;

        #region Life time control
        public ClickableMenuItem()
        {
        }
        #endregion

        #region implementation

        /// <summary>
        /// Without a base call, DropDownItemClicked is not raised; a null field drops the click.
        /// </summary>
        protected override void OnDropDownItemClicked(ToolStripItemClickedEventArgs e)
        {
            if (_itemClickedRef != null)
                _itemClickedRef(this, e);
        }
        #endregion
    }
}
