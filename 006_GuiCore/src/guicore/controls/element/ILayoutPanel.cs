/*
 * Declares the contract for a table panel holding ITableItem rows. It covers feature switches,
 * sizing, editing, search, filtering, printing, Excel export, selection, grouping, totals and
 * adding or removing items. Selection is exposed both as ITableItem instances and as plain
 * objects, and separate counts give all items and visible ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using core.data;
using interfaces;
using utils.settings;
using Crownwood.DotNetMagic.Forms;

namespace guicore.controls.element
{
	public interface ILayoutPanel : ISettable, IDisposable, IStyledForm, ILocalizable
	{
		#region Proprs

		bool EnableSorting
		{
			get;
			set;
		}

		bool EnableEditing
		{
			get;
			set;
		}

		bool EnableSelecting
		{
			get;
			set;
		}

		bool EnableDragDrop
		{
			get;
			set;
		}

		bool EnableFiltering
		{
			get;
			set;
		}

		bool EnableGrouping
		{
			get;
			set;
		}

		bool ShowColoring
		{
			get;
			set;
		}

		bool EnableColumnFiltering
		{
			get;
			set;
		}

		bool ShowTotal
		{
			get;
			set;
		}

		bool ShowGrid
		{
			get;
			set;
		}

		/// <summary>
		/// Same name and type as Control.Font, so a Control-derived implementer satisfies it with
		/// its inherited property.
		/// </summary>
		Font Font
		{
			get;
			set;
		}

		#endregion

		#region oper

		event EventHandler<LayoutChangeParentArgs> ChangeParentSizeEvent;

		void SetSizeByContent();

		void SetSizeByDefault();

		void DoInvalidate();

		bool IsEditing
		{
			get;
		}

		void CompleteEditing(bool apply);

		void BeginEdit(object visualObjectToEdit);

		void Search(guicore.interfaces.SearchTextArgs args);

		void ExportToClipBoard();

		void SortItems();

		void ShowColumnManager();

		bool ColumnManagerAvailable
		{
			get;
		}

		string[] VisibleColumnsNames
		{
			get;
		}

		bool FilterIsOn
		{
			get;
			set;
		}

		/// <summary>
		/// These three take (object, EventArgs), matching EventHandler, so they can be attached
		/// directly to menu or button events.
		/// </summary>
		void ShowFilter(object sender, EventArgs e);

		void CancelFilter(object sender, EventArgs e);

		void RemoveFilter(object sender, EventArgs e);

		void PrintSetup();

		void PrintPreview(string headerString, Image header);

		void Print(string headerString, Image header);

		/// <summary>
		/// Both exports return a bool result; the online variant goes with ExcelConnected and
		/// StopExportOnline.
		/// </summary>
		bool ExportToExcel(string fileName, string sheetName, List<string> columnList);

		bool ExportToExcelOnline(string fileName, string sheetName, List<string> columnList);

		bool ExcelConnected
		{
			get;
		}

		void StopExportOnline();

		/// <summary>
		/// These have the same names and delegate type as Control's drag events, so a Control
		/// subclass implements them through its own events.
		/// </summary>
		event DragEventHandler DragEnter;

		event DragEventHandler DragDrop;

		void SelectAll();

		void ShowNonSelected();

		void ShowSelected();

		void ShowAll();

		void ClearSelection();

		ITableItem SelectedItem
		{
			get;
		}

		List<ITableItem> SelectedItems
		{
			get;
		}

		object SelectedObject
		{
			get;
		}

		List<object> SelectedObjects
		{
			get;
		}

		bool TotalPresent
		{
			get;
		}

		void ShowGroupMenu();

		string[] AvaliableGroupKeys
		{
			get;
		}

		string GroupKey
		{
			get;
			set;
		}

		event UpdateTotalEventDelegate UpdateTotalEvent;

		event EventHandler<LayoutCreateItemArgs> OnCreateItemRequestEvent;

		object AddItem(object dataItem);

		void AddItemList(List<object> dataItemList);

		object RemoveItem(object dataItem);

		void RemoveItemList(List<object> dataItemList);

		/// <summary>
		/// Overload that removes by a whole data cache instead of a list of data objects.
		/// </summary>
		void RemoveItemList(BaseDataCache dataCache);

		bool ContainsItem(object item);

		void UpdateAllItems();

		void Clear();

		int ItemsCount
		{
			get;
		}

		int VisibleCount
		{
			get;
		}

		List<ITableItem> Items
		{
			get;
		}

		/// <summary>
		/// Typed as ICloneable so callers can take a copy through Clone instead of sharing the
		/// instance.
		/// </summary>
		ICloneable Colors
		{
			get;
			set;
		}

		ICloneable Visual
		{
			get;
			set;
		}

		#endregion
	}
}
