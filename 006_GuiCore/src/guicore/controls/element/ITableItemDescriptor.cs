/*
 * Describes a table item's columns: their parameters, grouping keys, per-column updatable flags, a
 * two-way name-to-index mapping and a settable control point.
 */
using System.Collections.Generic;
using interfaces;

namespace guicore.controls.element
{
	public interface ITableItemDescriptor
	{
		List<ColumnParams> Columns
		{
			get;
		}

		string[] GroupingKeys
		{
			get;
		}

		bool[] IsUpdatable
		{
			get;
		}

		int ItemIndexByName(string name);

		string NameByItemIndex(int itemIndex);

		IDataCacheAccessControl ControlPoint
		{
			get;
			set;
		}
	}
}
