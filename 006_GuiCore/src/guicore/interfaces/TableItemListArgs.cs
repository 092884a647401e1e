/*
 * Carries a list of table items and passes the callback to ParamEventArgs. The list is stored as
 * given, so changes made through TableItemList affect the caller's list.
 */
using System;
using System.Collections.Generic;
using guicore.controls.element;
using interfaces;

namespace guicore.interfaces
{
	public class TableItemListArgs : ParamEventArgs
	{
		private List<ITableItem> tableItemList;
		/// <summary>
		/// Gets the list of table items
		/// </summary>
		public List<ITableItem> TableItemList { get { return this.tableItemList; } }

		public TableItemListArgs(List<ITableItem> tableItemList, EventHandler callBack)
			: base(callBack)
		{
			this.tableItemList = tableItemList;
		}
	}
}
