/*
 * Describes the four quote table columns, in the order that QuoteItem uses for its indexes:
 * instrument, bid, ask and time. Their comparers are string, double, double and date-time, and
 * Reindex runs after the list is built.
 */
using guicore.controls.element;
using guicore.dataview;
using System.Drawing;
using core.data;

namespace Trading
{
	internal class QuoteItemDescriptor : TableItemDescriptorAbstract
	{
		internal QuoteItemDescriptor()
		{
			this.Columns.Add(new ColumnParams(StringTable.GetText301(), false, true, true, true, false, 80, 20, 150, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new StringComparer()));
			this.Columns.Add(new ColumnParams(StringTable.GetText302(), false, true, true, true, false, 80, 20, 150, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));
			this.Columns.Add(new ColumnParams(StringTable.GetText303(), false, true, true, true, false, 80, 20, 150, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));
			// The time column's sixth argument is 100 where the other three columns use 80.
			this.Columns.Add(new ColumnParams(StringTable.GetText304(), false, true, true, true, false, 100, 20, 150, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DateTimeComparer()));
			// Called after the four columns are added so indexing covers the whole list.
			Reindex();
		}
	}
}
