// Stand-in for the Worksheets collection of an Excel workbook, part of the Excel stand-in (see Application.cs).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Excel
{
	public class Worksheets
	{
		private Workbook workbook;
		private List<Worksheet> list = new List<Worksheet>();
		private int created;

		internal Worksheets(Workbook workbook)
		{
			this.workbook = workbook;
		}

		/// <summary>
		/// A new empty sheet "SheetN".
		/// </summary>
		public Worksheet Add()
		{
			lock (Application.Sync)
			{
				Worksheet sheet = new Worksheet(workbook, "Sheet" + (++created));
				list.Add(sheet);
				return sheet;
			}
		}

		/// <summary>
		/// Sheet by number (one based) or by name.
		/// </summary>
		[IndexerName("Item")]
		public Worksheet this[object Index]
		{
			get
			{
				lock (Application.Sync)
				{
					Worksheet sheet = Index is string ? Find((string)Index) : (Convert.ToInt32(Index) >= 1 && Convert.ToInt32(Index) <= list.Count ? list[Convert.ToInt32(Index) - 1] : null);
					if (sheet == null)
						throw new COMException("Subscript out of range", Application.DISP_E_BADINDEX);
					return sheet;
				}
			}
		}

		public int Count
		{
			get { lock (Application.Sync) return list.Count; }
		}

		internal Worksheet Find(string name)
		{
			lock (Application.Sync)
				return list.Find(delegate(Worksheet s) { return string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase); });
		}

		internal void SaveAll()
		{
			List<Worksheet> copy;
			lock (Application.Sync)
				copy = new List<Worksheet>(list);
			foreach (Worksheet sheet in copy)
				sheet.Save();
		}
	}
}
