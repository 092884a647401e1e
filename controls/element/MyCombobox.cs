using System.Windows.Forms;

namespace controls.element
{
	/// <summary>
	/// The program's combo box (StyledForm.ApplyStyleToControl colours it as an input control).
	/// </summary>
	public class MyCombobox : ComboBox
	{
	}
}
