/*
 * Defines the nine columns and five grouping keys of the portfolio table. Each column gets a
 * caption from the string table, size and flag values, centered alignment and a comparer that
 * decides how it sorts. Reindex runs once the column list is complete.
 */
using guicore.controls.element;
using guicore.dataview;
using System.Drawing;
using core.data;

namespace Trading
{
	internal class PortfolioTableDescriptor : TableItemDescriptorAbstract
	{
		/// <summary>
		/// Builds a fresh five-element array on every call from string table entries 252 to 256.
		/// </summary>
		protected override string[] GetGroupingKeys()
		{
			string[] st = new string[5];
			st[0] = StringTable.GetText252();
			st[1] = StringTable.GetText253();
			st[2] = StringTable.GetText254();
			st[3] = StringTable.GetText255();
			st[4] = StringTable.GetText256();
			
			return st;
		}
		internal PortfolioTableDescriptor()
		{
			// The first column differs from the rest: its seventh argument is 200 rather than 100
			// or 150, and its tenth argument is false where every other column passes true.
			this.Columns.Add(new ColumnParams(StringTable.GetText243(),	false, true, true, false, false, 200, 20, 300, false, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new AccountComparer()));
			// The comparers run, in column order, by account, integer text, instrument, double,
			// numeric string, string, date-time twice and string, so each column sorts by its own
			// value type.
			this.Columns.Add(new ColumnParams(StringTable.GetText244(),	false, true, true, false, false, 100, 20, 300, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new IntegerTextComparer()));
			this.Columns.Add(new ColumnParams(StringTable.GetText245(),	false, true, true, false, false, 150, 20, 300, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new InstrumentComparer()));
			this.Columns.Add(new ColumnParams(StringTable.GetText246(),	false, true, true, false, false, 100, 20, 300, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));
			this.Columns.Add(new ColumnParams(StringTable.GetText247(),	false, true, true, false, false, 100, 20, 300, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new NumericStringComparer()));
			this.Columns.Add(new ColumnParams(StringTable.GetText248(),	false, true, true, false, false, 100, 20, 300, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new StringComparer()));
			
			this.Columns.Add(new ColumnParams(StringTable.GetText249(),	false, true, true, false, false, 100, 20, 300, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DateTimeComparer()));
			
			this.Columns.Add(new ColumnParams(StringTable.GetText250(),	false, true, true, false, false, 100, 20, 300, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DateTimeComparer()));
			
			this.Columns.Add(new ColumnParams(StringTable.GetText251(),	false, true, true, false, false, 100, 20, 300, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new StringComparer()));
			
			// Runs after all nine columns are added so the descriptor is indexed over the complete
			// list.
			Reindex();
		}
	}
}
