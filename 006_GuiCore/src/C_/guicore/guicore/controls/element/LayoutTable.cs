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
