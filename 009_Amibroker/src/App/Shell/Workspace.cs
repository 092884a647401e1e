using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using utils;
using core;
using interfaces;

namespace App.Shell
{
	/// <summary>
	/// Базовый класс рабочего пространства.
	/// </summary>
	public partial class WorkSpace : IWorkSpace
	{
		/// <summary>
		/// Делегат для метода отображения сообщения.
		/// </summary>
		/// <param name="message">Отображаемое сообщение.</param>
		/// <param name="caption">Заголовок формы.</param>
		/// <param name="icon">Иконка формы.</param>
		private delegate void ShowMessageHandler(string message, string caption, MessageBoxIcon icon);

		//---------------//
		// Static fields //
		//---------------//
		#region Static fields

		private static DynamicInvoker dynamicInvoker;
		#endregion

		//--------------//
		// Local fields //
		//--------------//
		#region Local fields

		private VisualStyle style;
		#endregion

		//--------------//
		// Constructors //
		//--------------//
		#region Constructors

		internal WorkSpace(VisualStyle vStyle)
		{
			this.style = vStyle;
			GlobalStyle.Style = this.style;
		}
		#endregion

		//-----------------//
		// Public methods. //
		//-----------------//
		#region Public methods

		/// <summary>
		/// Возвращает панель панелей инструментов.
		/// </summary>
		/// <returns>Экземпляр типа <see cref="ToolStrip"/>.</returns>
		public ToolStrip GetToobar(ToolbarGroup toolBar)
		{
			return null;
		}

		public ToolStripMenuItem GetMenuItem(MenuGroup menuGroup)
		{
			return null;
		}
		#endregion

		//------------------//
		// Public properties//
		//------------------//
		#region Public properties

		/// <summary>
		/// Указывает код стиля Visual Studio.
		/// </summary>
		public VisualStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				this.style = value;
			}
		}

		/// <summary>
		/// Указывает главную форму рабочего пространства.
		/// </summary>
		public Form MainForm
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Возвращает активную форму.
		/// </summary>
		public Form ActiveForm
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Отображает сообщение в рабочем пространстве.
		/// </summary>
		/// <param name="message">Отображаемое сообщение.</param>
		/// <param name="caption">Заголовок формы сообщения.</param>
		/// <param name="icon">Иконка формы сообщения.</param>
		public void ShowMessage(string message, string caption, MessageBoxIcon icon)
		{
			dynamicInvoker.Invoke(new ShowMessageHandler(this.ShowMessageBox), new object[] { message, caption, icon });
		}

		/// <summary>
		/// Применяет стиль рабочего пространства к добавляемой форме.
		/// </summary>
		/// <param name="control">Добавляемая форма.</param>
		public void AddForm(ILocalizable control)
		{
			DotNetMagicForm form = control as DotNetMagicForm;

			if (form != null)
				form.Style = this.style;
		}

		public void RemoveForm(ILocalizable control)
		{

		}

		public string Caption
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Запускает делегат в потоке пользовательского кода.
		/// </summary>
		/// <param name="method">Вызываемый делегат </param>
		/// <param name="args">Параметры</param>
		public void Invoke(Delegate method, object[] args)
		{
			dynamicInvoker.Invoke(method, args);
		}

		public void AddTipForm(ILocalizable form, WorkSpaceCorner wsCorner)
		{
		}

		public SessionSettings Session
		{
			get { return BaseApplication.App.Settings; }
		}

		public void LoadWorkSpace(ICloneable ws, bool ask)
		{
		}

		public void AddPanel(ILocalizable panel, ApplicationPanelInitFlags initFlags)
		{
		}

		public Form ShowPanel(string panelId, ApplicationPanelInitFlags initFlags)
		{
			return null;
		}

		public void AddPanel(ILocalizable panel, string symbol, ApplicationPanelInitFlags initFlags)
		{
		}

		public Form GetPanel(string panelId)
		{
			return null;
		}

		public void FillMenu(MenuGroup menuGroup)
		{

		}

		public void FillToolbar(ToolbarGroup toolBarGroup, bool showTooltips)
		{

		}
		#endregion
	}
}
