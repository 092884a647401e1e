using guicore.controls.element;

namespace App.Layout
{
    /// <summary>
    /// Context menu handler bound to a layout table
    /// </summary>
    internal class LayoutTableHandler : LayoutTableContextMenu
    {
        private LayoutTable _table;

        internal LayoutTableHandler(LayoutTable table)
            : base(table)
        {
            _table = table;
        }
    }
}
