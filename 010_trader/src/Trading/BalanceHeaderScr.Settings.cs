using System;

using guicore.controls.element;

namespace Trading
{
	partial class AccountSummaryPanel
	{
		/// <summary>
		/// Настройки шрифтов и цветов панели (редактируются в окне настроек)
		/// </summary>
		private ICloneable settingsObj = new FontSettings();
		private ICloneable extraSettingsObj = new ColorSettings();

		/// <summary>
		/// Значения счета не редактируются
		/// </summary>
		private void balanceTable_OnCellBeginEditEvent(object sender, LayoutCellEditArgs e)
		{
			e.Control = null;
		}
	}
}
