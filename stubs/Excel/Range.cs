// Stand-in for an Excel Range, part of the Excel stand-in (see Application.cs): a block of cells of a sheet, whose
// values and formats it reads and sets. Formats are VARIANTs: enum values are kept as their numbers, as IDispatch passes them.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Excel
{
	public class Range
	{
		private Worksheet sheet;
		private int r1, c1, r2, c2;

		internal Range(Worksheet sheet, int r1, int c1, int r2, int c2)
		{
			this.sheet = sheet;
			this.r1 = r1;
			this.c1 = c1;
			this.r2 = r2;
			this.c2 = c2;
		}

		internal Range(Worksheet sheet, string address)
		{
			this.sheet = sheet;
			string[] parts = address.Replace("$", "").Trim().ToUpperInvariant().Split(':');
			int row, column;
			if (parts.Length > 2 || !ParseCell(parts[0], out row, out column))
				throw new COMException("Bad range address '" + address + "'", Application.XL_ERROR);
			r1 = row == 0 ? 1 : row;
			c1 = column == 0 ? 1 : column;
			if (parts.Length == 2 && !ParseCell(parts[1], out row, out column))
				throw new COMException("Bad range address '" + address + "'", Application.XL_ERROR);
			r2 = row == 0 ? Worksheet.MaxRow : row;
			c2 = column == 0 ? Worksheet.MaxColumn : column;
		}

		/// <summary>
		/// "B3" gives row 3 and column 2; "3" gives row 3 and column 0 (a whole row); "B" row 0 (a whole column).
		/// </summary>
		private static bool ParseCell(string text, out int row, out int column)
		{
			row = 0;
			column = 0;
			int i = 0;
			for (; i < text.Length && text[i] >= 'A' && text[i] <= 'Z'; i++)
				column = column * 26 + (text[i] - 'A' + 1);
			for (; i < text.Length && char.IsDigit(text[i]); i++)
				row = row * 10 + (text[i] - '0');
			return i == text.Length && text.Length > 0 && column <= Worksheet.MaxColumn && row <= Worksheet.MaxRow;
		}

		/// <summary>
		/// The text of the first cell; null if it is empty.
		/// </summary>
		public object Value
		{
			get
			{
				string text = sheet.GetText(r1, c1);
				return string.IsNullOrEmpty(text) ? null : text;
			}
		}

		public Range EntireRow
		{
			get { return new Range(sheet, r1, 1, r2, Worksheet.MaxColumn); }
		}

		public Font Font
		{
			get { return new Font(this); }
		}

		public Interior Interior
		{
			get { return new Interior(this); }
		}

		/// <summary>
		/// One edge of the range's borders (xlEdgeLeft = 7 ... xlInsideHorizontal = 12).
		/// </summary>
		[IndexerName("Borders")]
		public Border this[object Index]
		{
			get { return new Border(this, Convert.ToInt32(Index)); }
		}

		public object HorizontalAlignment
		{
			get { return Get("HorizontalAlignment"); }
			set { Set("HorizontalAlignment", value); }
		}

		public object VerticalAlignment
		{
			get { return Get("VerticalAlignment"); }
			set { Set("VerticalAlignment", value); }
		}

		public object WrapText
		{
			get { return Get("WrapText"); }
			set { Set("WrapText", value); }
		}

		public object ShrinkToFit
		{
			get { return Get("ShrinkToFit"); }
			set { Set("ShrinkToFit", value); }
		}

		public object AddIndent
		{
			get { return Get("AddIndent"); }
			set { Set("AddIndent", value); }
		}

		public object MergeCells
		{
			get { return Get("MergeCells"); }
			set { Set("MergeCells", value); }
		}

		public object Orientation
		{
			get { return Get("Orientation"); }
			set { Set("Orientation", value); }
		}

		public object UseStandardHeight
		{
			get { return Get("UseStandardHeight"); }
			set { Set("UseStandardHeight", value); }
		}

		public object ColumnWidth
		{
			get { return Get("ColumnWidth"); }
			set { Set("ColumnWidth", value); }
		}

		/// <summary>
		/// Nothing is drawn, so there is no height to fit: the cells record that their rows were fitted.
		/// </summary>
		public void AutoFit()
		{
			Set("AutoFit", true);
		}

		/// <summary>
		/// Deletes the cells; the cells below move up (for EntireRow: the rows below).
		/// </summary>
		public void Delete()
		{
			sheet.Delete(r1, c1, r2, c2);
		}

		/// <summary>
		/// Inserts blank cells in place of the range; its cells and those below move down (for EntireRow: the rows).
		/// </summary>
		public void Insert()
		{
			sheet.Insert(r1, c1, r2, c2);
		}

		internal object Get(string format)
		{
			return sheet.GetFormat(r1, c1, format);
		}

		internal void Set(string format, object value)
		{
			sheet.SetFormat(r1, c1, r2, c2, format, value is Enum ? (object)Convert.ToInt32(value) : value);
		}
	}
}
