using System.Windows.Forms;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;

namespace guicore.controls.element
{
	/// <summary>
	/// Вью для редактирования заголовка DocumentTab.
	/// </summary>
	public class TabEditTextBox : TextBox
	{
		/// <summary>
		/// Конструктор класса.
		/// </summary>
		/// <param name="tb">Редактируемый DocumentTab.</param>
		/// <param name="tabControl">TabControl на котором поменяли заголовок.</param>
		public TabEditTextBox(Crownwood.DotNetMagic.Controls.TabPage tb, Crownwood.DotNetMagic.Controls.TabControl tabControl)
		{
			m_tabPage = tb;
			m_tabControl = tabControl;
			// Installs this box as the tab's control before sizing and focusing it.
			m_tabPage.Control = this;

			Text = tb.Title;
			// Covers the title horizontally but takes the full tab height, not the title height.
			SetBounds(tb.TitleRec.Left, tb.TitleRec.Top, tb.TitleRec.Width, tb.Height);
			BorderStyle = BorderStyle.None;
			Focus();
		}

		/// <summary>Tab редактируемый.</summary>
		private Crownwood.DotNetMagic.Controls.TabPage m_tabPage;

		/// <summary>Тч владелец tab'а.</summary>
		private Crownwood.DotNetMagic.Controls.TabControl m_tabControl;
	}
}
