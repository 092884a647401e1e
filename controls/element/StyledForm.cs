using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Forms;

namespace controls.element
{
	/// <summary>
	/// The program's dialog form: a DotNetMagicForm whose child controls take the colours of its visual style.
	/// </summary>
	public class StyledForm : DotNetMagicForm
	{
		public StyledForm()
		{
			this.Load += new EventHandler(StyledForm_Load);
		}

		/// <summary>
		/// On load the form's style is given to all its controls; forms that style their controls
		/// themselves override it.
		/// </summary>
		protected virtual void StyledForm_Load(object sender, EventArgs e)
		{
			ApplyStyleToControls(this.Controls, Style);
		}

		/// <summary>
		/// Background colour of a form in the style.
		/// </summary>
		protected static Color getFormBackColor(VisualStyle style)
		{
			return StyleColors.Back(style);
		}

		private static void ApplyStyleToControls(Control.ControlCollection controls, VisualStyle style)
		{
			foreach (Control control in controls)
			{
				ApplyStyleToControl(control, style);
				if (!(control is IStyledForm))
				{
					ApplyStyleToControls(control.Controls, style);
				}
			}
		}

		/// <summary>
		/// Gives one control the colours of the style (a styled control takes the style itself).
		/// Transparent backgrounds stay transparent.
		/// </summary>
		public static void ApplyStyleToControl(Control control, VisualStyle style)
		{
			if (control == null)
			{
				return;
			}

			IStyledForm styled = control as IStyledForm;
			if (styled != null)
			{
				styled.Style = style;
				return;
			}

			Color back = StyleColors.Back(style);
			Color text = StyleColors.Text(style);
			bool dark = back.GetBrightness() < 0.5f;
			Color inputBack = dark ? StyleColors.Header(style) : SystemColors.Window;
			Color inputText = dark ? text : SystemColors.WindowText;

			PropertyGrid grid = control as PropertyGrid;
			if (grid != null)
			{
				grid.BackColor = back;
				grid.LineColor = dark ? back : SystemColors.InactiveBorder;
				grid.ViewBackColor = inputBack;
				grid.ViewForeColor = inputText;
				grid.HelpBackColor = back;
				grid.HelpForeColor = text;
				if (dark)
				{
					// Mono paints the category bar in this colour: a light style keeps the default
					grid.CategoryForeColor = text;
				}
				return;
			}

			if (control is TextBoxBase || control is ComboBox || control is UpDownBase || control is ListBox
				|| control is ListView || control is TreeView)
			{
				control.BackColor = inputBack;
				control.ForeColor = inputText;
				return;
			}

			if (control.BackColor != Color.Transparent)
			{
				control.BackColor = back;
			}
			control.ForeColor = text;
		}
	}
}
