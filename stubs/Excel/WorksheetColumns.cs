// Part of the Excel stand-in (see Application.cs): Worksheet.Columns, an indexed property like Worksheet.Range.
// C# gives a class one indexer name, so Columns sits on this base class of Worksheet.
using System.Runtime.CompilerServices;

namespace Excel
{
	public abstract class WorksheetColumns
	{
		/// <summary>
		/// The columns of an address ("B:B") or a column number.
		/// </summary>
		[IndexerName("Columns")]
		public Range this[object Index]
		{
			get { return ColumnsOf(Index); }
		}

		internal abstract Range ColumnsOf(object index);
	}
}
