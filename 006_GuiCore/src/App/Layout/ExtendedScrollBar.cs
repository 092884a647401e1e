using System.Windows.Forms;
using controls.element;

namespace App.Layout
{
    class ExtendedScrollBar : ScrollBarEx
    {
        bool flag;

        /// <summary>
        /// Keep the shown rows when rows are inserted at the top
        /// </summary>
        internal bool KeepPosition
        {
            get { return flag; }
            set { flag = value; }
        }
    }
}
