using System.Windows.Forms;
using controls.element;

namespace App.Layout
{
    class ExtendedScrollBar : ScrollBarEx
    {
        bool flag;
    }
}
