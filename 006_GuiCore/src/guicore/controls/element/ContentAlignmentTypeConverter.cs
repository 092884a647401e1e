/*
 * Supplies a fixed choice of three horizontal alignments, left, center and right, all on the
 * middle row, with display keys from the string table.
 */
using System.Drawing;
using utils.resources;
using System.Windows.Forms;
using controls.settings;
using App.Forms;

namespace guicore.controls.element
{
    public class ContentAlignmentTypeConverter : VariantTypeConverter
    {
        #region ITypeConverter Members

        public override string[] Keys
        {
            get { return new string[] { StringTable.LoadText258(), StringTable.LoadText259(), StringTable.LoadText260() }; }
        }

        public override object[] Values
        {
            // The three values are listed in the same order as the three keys in Keys, so the Nth
            // key stands beside the Nth alignment.
            get { return new object[] { ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter, ContentAlignment.MiddleRight }; }
        }

        #endregion
    }
}
