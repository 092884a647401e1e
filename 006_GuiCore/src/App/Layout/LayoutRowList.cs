using System;
using System.Collections.Generic;
using System.Windows.Forms;

using guicore.controls.element;

namespace App.Layout
{
	/// <summary>
	/// Внутренний класс, содержащий коллекцию строк
	/// </summary>
	internal class LayoutRowList: IEnumerable<LayoutRow>, IDisposable
	{
		/// <summary>
		/// Содержит все строки, при этом строки идут в порядке их последней сортировки
		/// </summary>
		List<LayoutRow> RowList =  new List<LayoutRow>();
		/// <summary>
		/// Отсортированная коллекция с исключением недопустимых строк. При использовании значений, нужно следить за их соответствием в коллекцией RowList
		/// </summary>
		List<LayoutRow> RowListSorted = new List<LayoutRow>();
		/// <summary>
		/// Общая высота строк
		/// </summary>
		private int HeightRow;
		/// <summary>
		/// Количество видимых строк
		/// </summary>
		private int VisualRow;

		#region Rows

		internal int Count
		{
			get { return RowList.Count; }
		}

		internal LayoutRow getAt(int index)
		{
			return RowList[index];
		}

		internal void add(LayoutRow row)
		{
			RowList.Add(row);
		}

		internal void insert(int index, LayoutRow row)
		{
			if (index < 0)
				index = 0;
			if (index > RowList.Count)
				index = RowList.Count;
			RowList.Insert(index, row);
		}

		internal void remove(LayoutRow row)
		{
			RowList.Remove(row);
		}

		internal void removeAt(int index)
		{
			RowList.RemoveAt(index);
		}

		internal void sort(IComparer<LayoutRow> comparer)
		{
			RowList.Sort(comparer);
		}

		internal List<LayoutRow> toList()
		{
			return new List<LayoutRow>(RowList);
		}

		internal int rowIndex(LayoutRow row)
		{
			return RowList.IndexOf(row);
		}

		/// <summary>
		/// Exchanges two cells of every row, as their columns were exchanged
		/// </summary>
		internal void MoveToNoLock(int firstIndex, int secondIndex)
		{
			foreach (LayoutRow row in RowList)
			{
				if (!(row is ColumnRow) && row.Count > Math.Max(firstIndex, secondIndex))
				{
					row.SwapCells(firstIndex, secondIndex);
				}
			}
		}

		#endregion

		#region Visible rows

		/// <summary>
		/// Rebuilds the list of the shown rows: visible, and not in a collapsed group
		/// </summary>
		internal void rebuildArray()
		{
			List<LayoutRow> sorted = new List<LayoutRow>();
			int height = 0;
			foreach (LayoutRow row in RowList)
			{
				if (row.Visible && (row.GroupRow == null || row.GroupRow.Expanded))
				{
					sorted.Add(row);
					height++;
				}
			}
			RowListSorted = sorted;
			HeightRow = height;
			VisualRow = 0;
			foreach (LayoutRow row in sorted)
			{
				if (row.TableItem != null)
					VisualRow++;
			}
		}

		internal int VisibleCount
		{
			get { return RowListSorted.Count; }
		}

		internal LayoutRow getVisibleAt(int index)
		{
			return RowListSorted[index];
		}

		internal int indexOf(LayoutRow row)
		{
			return RowListSorted.IndexOf(row);
		}

		/// <summary>
		/// Number of the rows of items
		/// </summary>
		internal int TotalValue
		{
			get
			{
				int count = 0;
				foreach (LayoutRow row in RowList)
				{
					if (row.TableItem != null)
						count++;
				}
				return count;
			}
		}

		/// <summary>
		/// Number of the shown rows of items
		/// </summary>
		internal int TotalCount
		{
			get { return VisualRow; }
		}

		#endregion

		public IEnumerator<LayoutRow> GetEnumerator()
		{
			return RowList.GetEnumerator();
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return RowList.GetEnumerator();
		}

		public void Dispose()
		{
			foreach(LayoutRow row in RowList)
			{
				if (row != null)
				{
					row.Dispose();
				}
			}
		}
	}
}
