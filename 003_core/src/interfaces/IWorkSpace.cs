using System;
using System.Windows.Forms;
using core;

namespace interfaces
{
	/// <summary>
	/// The main window as the plug-ins see it: child forms, panels, menus, toolbars, messages.
	/// </summary>
	public interface IWorkSpace
	{
		SessionSettings Settings { get; }
		string Locale { get; }
		string Caption { get; }
		Form MainForm { get; }
		Form ActiveForm { get; }

		void AddForm(ILocalizable control);
		void RemoveForm(ILocalizable control);
		void AddTipForm(ILocalizable form, WorkSpaceCorner wsCorner);
		void ShowMessage(string message, string caption, MessageBoxIcon icon);
		void Invoke(Delegate method, object[] args);

		void FillMenu(MenuGroup menuGroup);
		void FillToolbar(ToolbarGroup toolBarGroup, bool showTooltips);
		ToolStripMenuItem GetMenuItem(MenuGroup menuGroup);
		ToolStrip GetToobar(ToolbarGroup toolBarGroup);
		void LoadWorkSpace(ICloneable ws, bool ask);

		void AddPanel(ILocalizable panel, ApplicationPanelInitFlags initFlags);
		void AddPanel(ILocalizable panel, string symbol, ApplicationPanelInitFlags initFlags);
		Form ShowPanel(string panelId, ApplicationPanelInitFlags initFlags);
		Form GetPanel(string panelId);
	}
}
