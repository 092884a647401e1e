using System.Collections.Generic;

using interfaces;

namespace guicore.interfaces
{
	/// <summary>
	/// Аргументы запроса на перестроение тулбара
	/// </summary>
	public class AskToolBarArgs : ParamEventArgs
	{
		/// <summary>
		/// Список комманд, включаемых в построение тулбара
		/// </summary>
		public List<UICommandBase> Items
		{
			// Returns the live list, not a copy, so handlers add commands directly; it is never
			// null.
			get { return dummyItems; }
		}

		/// <summary>
		/// группа, для которой запросили тулбар
		/// </summary>
		private ToolbarGroup toolGroup;
		/// <summary>
		/// Группа для которой запросили тулбар
		/// </summary>
		public ToolbarGroup ToolGroup
		{
			get { return toolGroup; }
		}

		/// <summary>
		/// Инициализация объекта.
		/// </summary>
		/// <param name="toolGroup">Группа сообщений, для которой запрошено перестроение тулбара.</param>
		public AskToolBarArgs(ToolbarGroup toolGroup)
			:base(null)
		{
			// The base gets null; the group is fixed here and has no setter.
			this.toolGroup = toolGroup;
		}

		#region Данные
		private List<UICommandBase> dummyItems = new List<UICommandBase>();
		#endregion
	}
}
