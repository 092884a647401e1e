// Stand-in for Excel's Workbooks collection, part of the Excel stand-in (see Application.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Excel
{
	public class Workbooks
	{
		private Application application;
		private List<Workbook> list = new List<Workbook>();
		private int created;

		internal Workbooks(Application application)
		{
			this.application = application;
		}

		/// <summary>
		/// A new workbook "BookN" with one sheet.
		/// </summary>
		public Workbook Add()
		{
			Workbook workbook;
			lock (Application.Sync)
			{
				workbook = new Workbook(application, "Book" + (++created), null);
				list.Add(workbook);
			}
			workbook.Worksheets.Add();
			return workbook;
		}

		/// <summary>
		/// Opens a CSV file as a workbook of one sheet (named after the file), or returns it if it is open.
		/// </summary>
		public Workbook Open(string Filename)
		{
			string path = Filename.Trim().Length == 0 ? "" : Path.GetFullPath(Filename);
			lock (Application.Sync)
			{
				Workbook open = list.Find(delegate(Workbook w) { return string.Equals(w.FullName, path, StringComparison.OrdinalIgnoreCase); });
				if (open != null)
					return open;
				if (!File.Exists(path))
					throw new COMException("'" + Filename + "' could not be found.", Application.XL_ERROR);
				Workbook workbook = new Workbook(application, Path.GetFileName(path), path);
				Worksheet sheet = workbook.Worksheets.Add();
				sheet.Name = Path.GetFileNameWithoutExtension(path);
				sheet.Load(File.ReadAllText(path));
				list.Add(workbook);
				return workbook;
			}
		}

		/// <summary>
		/// Workbook by number (one based) or by name (with or without its extension).
		/// </summary>
		[IndexerName("Item")]
		public Workbook this[object Index]
		{
			get
			{
				lock (Application.Sync)
				{
					Workbook workbook = Index is string ? Find((string)Index) : (Convert.ToInt32(Index) >= 1 && Convert.ToInt32(Index) <= list.Count ? list[Convert.ToInt32(Index) - 1] : null);
					if (workbook == null)
						throw new COMException("Subscript out of range", Application.DISP_E_BADINDEX);
					return workbook;
				}
			}
		}

		public int Count
		{
			get { lock (Application.Sync) return list.Count; }
		}

		internal Workbook Find(string name)
		{
			lock (Application.Sync)
			{
				return list.Find(delegate(Workbook w)
				{
					return string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(Path.GetFileNameWithoutExtension(w.Name), name, StringComparison.OrdinalIgnoreCase);
				});
			}
		}

		internal void Remove(Workbook workbook)
		{
			lock (Application.Sync)
				list.Remove(workbook);
		}

		internal void CloseAll()
		{
			List<Workbook> copy;
			lock (Application.Sync)
				copy = new List<Workbook>(list);
			foreach (Workbook workbook in copy)
				workbook.Close();
		}
	}
}
