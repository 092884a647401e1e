/*
 * Orders layout rows for sorting. Each visible column that has a sort order becomes one comparer
 * item, and the items are put in their own order. Compare adds up the result of each item, each
 * one weighted by a smaller power of ten. When a group key is set, the group comparison takes a
 * higher weight than all of them.
 */
using System;
using System.Collections.Generic;
using guicore.controls.element;
using guicore.controls;

namespace App.Layout
{
	internal partial class LayoutRowComparer : IComparer<LayoutRow>
	{
		private string groupByString;
		List<LayoutComparerItem> comparerItems = new List<LayoutComparerItem>();

		internal LayoutRowComparer()
		{}
		/// <summary>
		/// Hidden columns and columns with SortOrder.None add no comparer item.
		/// </summary>
		internal LayoutRowComparer(LayoutColumnCollection layoutColumns, string groupByString)
		{
			this.groupByString = groupByString;
			foreach (LayoutColumn column in layoutColumns)
			{
				if (!column.Hidden && column.SortOrder != System.Windows.Forms.SortOrder.None)
				{
					this.Add(new LayoutComparerItem(column.CompareOrder, column.TableItemIndex, column.Comparer, column.SortOrder));
				}
			}
			comparerItems.Sort();
		}
		#region IComparer<LayoutRow> Members
		public int Compare(LayoutRow rowX, LayoutRow rowY)
		{
			int result = 0;
			int cmpItemsCount = this.comparerItems.Count;
			int lastIndex = cmpItemsCount-1;
			// The group weight uses the count before the loop decrements it. With 2 items the
			// group weight is 10^3 = 1000, and the items get 100 and then 10.
			if (this.groupByString != null)
			{
				string leftGroupByArg = rowX.GetGroupValue(this.groupByString);
				string rightGroupByArg = rowY.GetGroupValue(this.groupByString);
				int grpres = string.Compare(leftGroupByArg, rightGroupByArg);
				result = grpres * (int)Math.Pow(10, cmpItemsCount+1);
			}
			for (int i = 0; i <= lastIndex; i++)
			{
				int sortRes = rowX.CompareByItem(rowY, this.comparerItems[i]);
				// The post-decrement gives the first item the largest weight.
				result += sortRes * (int)Math.Pow(10, cmpItemsCount--);
			}

			return result;
		}
		#endregion
	}
}
