/*
 * Enums for table column, list, filter and format states, plus callback types for items and
 * totals. Several enums give one value two names.
 */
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
		MaxValue = 16,
		/// <summary>
		/// tNone and tSum are aliases: they equal None (0) and Sum (1).
		/// </summary>
		tNone = None,
		tSum = Sum,
		Optional = 32
	}

	public enum ColumnViewModeBarType
	{
		None = 0,
		ByTotalColumn = 1,
		ByTotalGroup = 2
	}

	public enum CompareRule
	{
		/// <summary>
		/// Each member takes its value from the matching CompareRules constant, so a cast to int
		/// gives that constant's value.
		/// </summary>
		Equal = CompareRules.EQUAL,
		NotEqual = CompareRules.NOTEQUAL,
		Present = CompareRules.PRESENT,
		NotPresent = CompareRules.NOTPRESENT,
		Greaters = CompareRules.MORE,
		GreatersEqual = CompareRules.MORE_EQUAL,
		Less = CompareRules.LESS,
		LessEqual = CompareRules.LESS_EQUAL
	}

	public enum ComparerType
	{
		NumericBase = 0,
		StringBase = 1,
		DateTimeBase = 2,
		/// <summary>
		/// Numeric, String and DateTime are the same values as the Base members.
		/// </summary>
		Numeric = NumericBase,
		String = StringBase,
		DateTime = DateTimeBase
	}

	public enum FilteringRule
	{
		Or = 0,
		And = 1,
		/// <summary>The filters are joined by Or and added after the filters the table already has (drag and drop of items)</summary>
		SumInTheEnd = 2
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
		ValueSimple = 8,
		/// <summary>
		/// These five names alias ValueBegin through ValueSimple, so Green equals ValueUp (2), and
		/// ToString may return either name.
		/// </summary>
		None = ValueBegin,
		Normal = ValueNoChange,
		Green = ValueUp,
		Red = ValueDown,
		noHighlight = ValueSimple,
		/// <summary>
		/// From Bid to Changes, each value is its own power of two, from 16 up to 8192.
		/// </summary>
		Bid = 16,
		Ask = 32,
		Blue = 64,
		ForeGreen = 128,
		ForeRed = 256,
		ForeNone = 512,
		Date = 1024,
		AlignRightAndFontRed = 2048,
		Profit = 4096,
		Changes = 8192
	}

	public delegate void TableItemDelegate(ITableItem tableItem);

	public delegate void TableItemListDelegate(List<ITableItem> tableItemList);

	/// <summary>
	/// The total item count comes first, then the number of visible items.
	/// </summary>
	public delegate void UpdateTotalEventDelegate(object sender, int totalItems, int visibleItems);
}
