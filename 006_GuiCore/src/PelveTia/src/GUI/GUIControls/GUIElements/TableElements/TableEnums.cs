using System.Collections.Generic;

namespace guicore.controls.element
{
	public enum ColumnStates
	{
		csNone = 0,
		csPressed = 1,
		csHot = 2,
		csResized = 3
	}

	public enum ColumnTotalType
	{
		None = 0,
		Sum = 1,
		Average = 2,
		Number = 4,
		MaxValue = 16
	}

	public enum ColumnViewModeBarType
	{
		None = 0,
		ByTotalColumn = 1,
		ByTotalGroup = 2
	}

	public enum ComparerType
	{
		NumericBase = 0,
		StringBase = 1,
		DateTimeBase = 2
	}

	public enum FilteringRule
	{
		Or = 0,
		And = 1
	}

	public enum ListStates
	{
		stateNone = 0,
		stateSelecting = 1,
		stateColumnSelect = 2,
		stateColumnResizing = 3
	}

	public enum ViewFormatOptions
	{
		ValueBegin = 0,
		ValueNoChange = 1,
		ValueUp = 2,
		ValueDown = 4,
		ValueSimple = 8
	}

	public delegate void TableItemDelegate(ITableItem tableItem);

	public delegate void TableItemListDelegate(List<ITableItem> tableItemList);

	public delegate void UpdateTotalEventDelegate(object sender, int totalItems, int visibleItems);
}
