using System;
using System.Windows.Forms;
using core;
using interfaces;

namespace App.Shell
{
	/// <summary>
	/// Члены рабочего пространства, которых требует <see cref="IWorkSpace"/>.
	/// </summary>
	public partial class WorkSpace
	{
		#region Public properties

		/// <summary>
		/// Настройки сессии (то же, что <see cref="Session"/>).
		/// </summary>
		public SessionSettings Settings
		{
			get { return this.Session; }
		}

		/// <summary>
		/// Текущая локаль.
		/// </summary>
		public string Locale
		{
			get { return this.Session.Locale; }
		}
		#endregion

		#region Private methods

		private void ShowMessageBox(string message, string caption, MessageBoxIcon icon)
		{
			MessageBox.Show(message, caption, MessageBoxButtons.OK, icon);
		}
		#endregion
	}
}
