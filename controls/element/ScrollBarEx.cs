using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;

namespace controls.element
{
	/// <summary>
	/// The layout table's scroll bar (its ExtendedScrollBar derives from it): a vertical scroll bar
	/// that takes the table's visual style.
	/// </summary>
	public class ScrollBarEx : VScrollBar, IStyledForm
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
