// One cell of a sheet of the Excel stand-in (see Application.cs): its text and the formats set on it.
using System.Collections.Generic;

namespace Excel
{
	internal class Cell
	{
		internal int Row;
		internal int Column;
		internal string Text;
		/// <summary>
		/// Format name ("Font.Bold", "Interior.Color", "Borders(7).LineStyle", "HorizontalAlignment"...) to value.
		/// </summary>
		internal Dictionary<string, object> Formats = new Dictionary<string, object>();

		internal Cell(int row, int column)
		{
			Row = row;
			Column = column;
		}
	}
}
