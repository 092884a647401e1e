using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;

namespace App.Layout
{
    /// <summary>
    /// Horizontal scroll bar of the table, styled as the vertical ScrollBarEx
    /// </summary>
    class HorizontalScrollBar : HScrollBar, IStyledForm
    {
        private VisualStyle style = GlobalStyle.Style;

        public VisualStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                BackColor = StyleColors.Back(value);
                ForeColor = StyleColors.Text(value);
            }
        }
    }
}
