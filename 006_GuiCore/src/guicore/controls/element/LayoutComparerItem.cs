using System;
using System.Windows.Forms;

namespace guicore.controls.element
{
	/// <summary>
	/// Элемент параметров сортировки: порядок сравнения, индекс элемента данных, объект сравнения и направление сортировки
	/// </summary>
	public class LayoutComparerItem : IComparable<LayoutComparerItem>
	{
		private int FCompareOrder;
		private int FItemIndex;
		private IExtendedComparer FComparer;
		private SortOrder FSortOrder;

		/// <summary>
		/// Порядок применения сравнения
		/// </summary>
		public int CompareOrder
		{
			get { return FCompareOrder; }
		}

		/// <summary>
		/// Индекс элемента данных, по которому идет сравнение
		/// </summary>
		public int ItemIndex
		{
			get { return FItemIndex; }
		}

		/// <summary>
		/// Объект сравнения значений
		/// </summary>
		public IExtendedComparer Comparer
		{
			get { return FComparer; }
		}

		/// <summary>
		/// Направление сортировки
		/// </summary>
		public SortOrder SortOrder
		{
			get { return FSortOrder; }
			// SortOrder is the only member that can change after construction.
			set { FSortOrder = value; }
		}

		public LayoutComparerItem(int compareOrder, int itemIndex, IExtendedComparer comparer, SortOrder sortOrder)
		{
			FCompareOrder = compareOrder;
			FComparer = comparer;
			FItemIndex = itemIndex;
			FSortOrder = sortOrder;
		}

		/// <summary>
		/// Only CompareOrder is compared; ItemIndex, Comparer and SortOrder are ignored, so equal
		/// orders compare as 0. Sorting puts items in application order, e.g. orders 2, 0, 1 become
		/// 0, 1, 2. other must not be null.
		/// </summary>
		public int CompareTo(LayoutComparerItem other)
		{
			if (FCompareOrder > other.FCompareOrder)
			{
				return 1;
			}
			if (FCompareOrder < other.FCompareOrder)
			{
				return -1;
			}
			return 0;
		}
	}
}
