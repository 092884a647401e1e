// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Forms
{
	/// <summary>
	/// A form drawn in a visual style: the style sets its background and text colours.
	/// </summary>
	public class DotNetMagicForm : Form, IStyledForm
	{
		private VisualStyle style;

		public DotNetMagicForm()
		{
			ApplyColors(GlobalStyle.Style);
		}

		public virtual VisualStyle Style
		{
			get { return style; }
			set { ApplyColors(value); }
		}

		private void ApplyColors(VisualStyle value)
		{
			style = value;
			BackColor = StyleColors.Back(value);
			ForeColor = StyleColors.Text(value);
		}
	}
}
