// Stand-in for an Excel worksheet, part of the Excel stand-in (see Application.cs): its cells (text and formats) in memory,
// written as CSV to <DefaultFilePath>/<workbook>/<sheet>.csv shortly after each change of a value.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace Excel
{
	public class Worksheet : WorksheetColumns
	{
		internal const int MaxRow = 1048576;
		internal const int MaxColumn = 16384;
		private const int SaveDelay = 100;

		private Workbook workbook;
		private string name;
		private Dictionary<long, Cell> cells = new Dictionary<long, Cell>();
		private Timer saveTimer;

		internal Worksheet(Workbook workbook, string name)
		{
			this.workbook = workbook;
			this.name = name;
			saveTimer = new Timer(delegate { Save(); });
		}

		public string Name
		{
			get { lock (Application.Sync) return name; }
			set { lock (Application.Sync) name = value; }
		}

		/// <summary>
		/// The range of an address: "A1", "A1:C3", "5:5" (rows), "B:B" (columns).
		/// </summary>
		[IndexerName("Range")]
		public new Range this[object Cell1]
		{
			get { return new Range(this, Convert.ToString(Cell1)); }
		}

		internal override Range ColumnsOf(object index)
		{
			if (index is string)
				return new Range(this, (string)index);
			int column = Convert.ToInt32(index);
			return new Range(this, 1, column, MaxRow, column);
		}

		internal Workbook Workbook
		{
			get { return workbook; }
		}

		internal string GetText(int row, int column)
		{
			lock (Application.Sync)
			{
				Cell cell;
				return cells.TryGetValue(Key(row, column), out cell) ? cell.Text : null;
			}
		}

		internal void SetText(int row, int column, string text)
		{
			lock (Application.Sync)
				GetCell(row, column).Text = text;
			saveTimer.Change(SaveDelay, Timeout.Infinite);
		}

		internal object GetFormat(int row, int column, string format)
		{
			lock (Application.Sync)
			{
				Cell cell;
				object value;
				return cells.TryGetValue(Key(row, column), out cell) && cell.Formats.TryGetValue(format, out value) ? value : null;
			}
		}

		/// <summary>
		/// Sets a format on the cells of the range; on whole rows or columns, on the cells they hold.
		/// </summary>
		internal void SetFormat(int r1, int c1, int r2, int c2, string format, object value)
		{
			lock (Application.Sync)
			{
				if (r2 < MaxRow && c2 < MaxColumn)
				{
					for (int row = r1; row <= r2; row++)
						for (int column = c1; column <= c2; column++)
							GetCell(row, column).Formats[format] = value;
				}
				else
				{
					foreach (Cell cell in cells.Values)
						if (cell.Row >= r1 && cell.Row <= r2 && cell.Column >= c1 && cell.Column <= c2)
							cell.Formats[format] = value;
				}
			}
		}

		/// <summary>
		/// Deletes the cells of the range; the cells below it in its columns move up.
		/// </summary>
		internal void Delete(int r1, int c1, int r2, int c2)
		{
			lock (Application.Sync)
			{
				Dictionary<long, Cell> moved = new Dictionary<long, Cell>();
				foreach (Cell cell in cells.Values)
				{
					bool inColumns = cell.Column >= c1 && cell.Column <= c2;
					if (inColumns && cell.Row >= r1 && cell.Row <= r2)
						continue;
					if (inColumns && cell.Row > r2)
						cell.Row -= r2 - r1 + 1;
					moved.Add(Key(cell.Row, cell.Column), cell);
				}
				cells = moved;
			}
			saveTimer.Change(SaveDelay, Timeout.Infinite);
		}

		/// <summary>
		/// Inserts blank cells in place of the range; the cells from its top row down in its columns move down.
		/// </summary>
		internal void Insert(int r1, int c1, int r2, int c2)
		{
			lock (Application.Sync)
			{
				Dictionary<long, Cell> moved = new Dictionary<long, Cell>();
				foreach (Cell cell in cells.Values)
				{
					if (cell.Column >= c1 && cell.Column <= c2 && cell.Row >= r1)
						cell.Row += r2 - r1 + 1;
					moved.Add(Key(cell.Row, cell.Column), cell);
				}
				cells = moved;
			}
			saveTimer.Change(SaveDelay, Timeout.Infinite);
		}

		/// <summary>
		/// Writes the sheet's values as CSV to its file.
		/// </summary>
		internal void Save()
		{
			string folder = workbook.Folder;
			StringBuilder text = new StringBuilder();
			string file;
			lock (Application.Sync)
			{
				file = Path.Combine(folder, name + ".csv");
				int rows = 0, columns = 0;
				foreach (Cell cell in cells.Values)
				{
					if (!string.IsNullOrEmpty(cell.Text))
					{
						rows = Math.Max(rows, cell.Row);
						columns = Math.Max(columns, cell.Column);
					}
				}
				for (int row = 1; row <= rows; row++)
				{
					for (int column = 1; column <= columns; column++)
					{
						if (column > 1)
							text.Append(',');
						Cell cell;
						if (cells.TryGetValue(Key(row, column), out cell) && cell.Text != null)
							text.Append(Quote(cell.Text));
					}
					text.Append("\r\n");
				}
			}
			lock (saveTimer)
			{
				Directory.CreateDirectory(folder);
				File.WriteAllText(file, text.ToString());
			}
		}

		/// <summary>
		/// Reads the values of a CSV text into the sheet.
		/// </summary>
		internal void Load(string csv)
		{
			int row = 1, column = 1;
			bool quoted = false;
			StringBuilder field = new StringBuilder();
			for (int i = 0; i < csv.Length; i++)
			{
				char c = csv[i];
				if (quoted)
				{
					if (c != '"')
						field.Append(c);
					else if (i + 1 < csv.Length && csv[i + 1] == '"')
						field.Append(csv[++i]);
					else
						quoted = false;
				}
				else if (c == '"')
					quoted = true;
				else if (c == ',' || c == '\n')
				{
					if (field.Length > 0)
						GetCell(row, column).Text = field.ToString();
					field.Length = 0;
					if (c == ',')
						column++;
					else
					{
						row++;
						column = 1;
					}
				}
				else if (c != '\r')
					field.Append(c);
			}
			if (field.Length > 0)
				GetCell(row, column).Text = field.ToString();
		}

		private static string Quote(string text)
		{
			if (text.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
				return text;
			return "\"" + text.Replace("\"", "\"\"") + "\"";
		}

		private Cell GetCell(int row, int column)
		{
			Cell cell;
			if (!cells.TryGetValue(Key(row, column), out cell))
			{
				cell = new Cell(row, column);
				cells.Add(Key(row, column), cell);
			}
			return cell;
		}

		private static long Key(int row, int column)
		{
			return ((long)row << 16) | (long)column;
		}
	}
}
