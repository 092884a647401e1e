using System.Windows.Forms;

namespace controls.element
{
	/// <summary>
	/// The program's numeric field for prices and quantities (StyledForm.ApplyStyleToControl colours it as an input control).
	/// </summary>
	public class PFNumeric : NumericUpDown
	{
	}
}
