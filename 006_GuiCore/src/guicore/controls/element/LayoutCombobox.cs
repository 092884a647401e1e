/*
 * A combo box that passes Escape and Enter to its owning layout table, so they end the table's
 * edit: Escape discards and Enter applies.
 */
using System.Windows.Forms;

namespace guicore.controls.element
{
    /// <summary>
    /// Custom combobox for <see cref="LayoutTable">parent table</see>
    /// </summary>
    public class LayoutCombobox : System.Windows.Forms.ComboBox
    {
        private LayoutTable _owner;

        public LayoutCombobox(LayoutTable owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// The owner is told first, then normal key handling runs for every key.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this._owner.CompleteEditing(false);
            }
            else if (e.KeyCode == Keys.Return)
            {
                this._owner.CompleteEditing(true);
            }
            base.OnKeyDown(e);
        }
    }
}
