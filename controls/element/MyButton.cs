using System.Windows.Forms;

namespace controls.element
{
	/// <summary>
	/// The program's push button (StyledForm.ApplyStyleToControl colours it with its form).
	/// </summary>
	public class MyButton : Button
	{
	}
}
