/*
 * Describes the layout of a positions table for the shared table view. It supplies ten grouping
 * labels and fifteen column definitions, each pairing a localized header with a comparer. It also
 * defines IntegerTextComparer, which sorts, totals and filters cells that hold integers as text.
 */
using System;
using System.Drawing;
using System.Globalization;

using guicore.controls.element;
using guicore.controls;
using guicore.dataview;


namespace Trading
{
	internal class PositionTableDescriptor : TableItemDescriptorAbstract
	{
		/// <summary>
		/// Builds a new array on every call, holding ten localized labels in a fixed order.
		/// </summary>
		protected override string[] GetGroupingKeys()
		{
			return new string[10] { StringTable.GetText057(), StringTable.GetText058(), StringTable.GetText059(), StringTable.GetText060(), StringTable.GetText061(), StringTable.GetText062(), StringTable.GetText063(), StringTable.GetText064(), StringTable.GetText065(), StringTable.GetText066() };
		}

		/// <summary>
		/// Columns are added in display order, so each column's index is its position in this list;
		/// Reindex is called only after all fifteen are in place.
		/// </summary>
		internal PositionTableDescriptor()
		{
			base.Columns.Add(new ColumnParams(StringTable.GetText391(), false, true, true, false, false, 65, 20, 200, false, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new AccountComparer()));
			// Cells in this column hold integers as text, so IntegerTextComparer sorts "9" before
			// "10", which plain string order would not.
			base.Columns.Add(new ColumnParams(StringTable.GetText392(), false, true, true, false, false, 65, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new IntegerTextComparer()));
			base.Columns.Add(new ColumnParams(StringTable.GetText393(), false, true, true, true, false, 65, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new InstrumentComparer()));
			// This is the only column with ColumnTotalType.Optional and a total label; every other
			// column passes None and null.
			base.Columns.Add(new ColumnParams(StringTable.GetText394(), false, true, true, true, false, 65, 20, 200, true, false, ColumnTotalType.Optional, StringTable.GetText036(), ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));
			base.Columns.Add(new ColumnParams(StringTable.GetText395(), false, true, true, true, false, 65, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));
			base.Columns.Add(new ColumnParams(StringTable.GetText396(), false, true, true, true, false, 65, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new IntComparer()));
			base.Columns.Add(new ColumnParams(StringTable.GetText397(), false, true, true, true, false, 65, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new IntComparer()));
			base.Columns.Add(new ColumnParams(StringTable.GetText398(), false, true, true, true, false, 65, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DateTimeComparer()));
			base.Columns.Add(new ColumnParams(StringTable.GetText399(), false, true, true, true, false, 65, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DateTimeComparer()));
			base.Columns.Add(new ColumnParams(StringTable.GetText400(), true, true, true, true, false, 65, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));
			base.Columns.Add(new ColumnParams(StringTable.GetText167(), true, true, true, true, false, 65, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));
			base.Columns.Add(new ColumnParams(StringTable.GetText168(), true, true, true, true, false, 65, 20, 200, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new DoubleComparer()));
			base.Columns.Add(new ColumnParams(StringTable.GetText401(), false, true, true, true, false, 65, 20, 200, false, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new IntComparer()));
			base.Columns.Add(new ColumnParams(StringTable.GetText402(), true, true, true, true, false, 65, 20, 200, false, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, new guicore.dataview.StringComparer()));
			// Unlike the other columns, this one has its width bounds all fixed at 70 and has no
			// comparer.
			base.Columns.Add(new ColumnParams(StringTable.GetText052(), false, false, false, false, true, 70, 70, 70, true, false, ColumnTotalType.None, null, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, null));
			Reindex();
		}
	}
	/// <summary>
	/// Stores values as strings but orders, sums and filters them as integers; every method casts
	/// its object arguments to string.
	/// </summary>
	internal class IntegerTextComparer : BaseComparer
	{
		public override ComparerType ComparerType
		{
			get
			{
				return ComparerType.Numeric;
			}
		}

		/// <summary>
		/// If either side fails to parse, this falls back to culture-sensitive string comparison,
		/// so "9" vs "10" gives -1 but "9" vs "1a" compares as text; a null argument fails to
		/// parse, and string.Compare orders it first.
		/// </summary>
		public override int Compare(object x, object y)
		{
			int num = default(int);
			int num2 = default(int);
			if (int.TryParse((string)x, out num) && int.TryParse((string)y, out num2))
			{
				if (num > num2)
				{
					return 1;
				}
				if (num < num2)
				{
					return -1;
				}
				return 0;
			}
			return string.Compare((string)x, (string)y);
		}

		/// <summary>
		/// Skips null or unparseable values and leaves the running total unchanged, e.g. "3" onto
		/// 4.0 gives 7.0 and "x" onto 4.0 gives 4.0.
		/// </summary>
		public override double Add(object value, double baseValue)
		{
			int num = default(int);
			if (value != null && int.TryParse((string)value, out num))
			{
				return (double)num + baseValue;
			}
			return baseValue;
		}

		/// <summary>
		/// Uses the same skipping rule as Add, so a non-integer value never lowers or raises the
		/// running maximum.
		/// </summary>
		public override double Max(object value, double baseValue)
		{
			int num = default(int);
			if (value != null && int.TryParse((string)value, out num))
			{
				return Math.Max(num, baseValue);
			}
			return baseValue;
		}

		/// <summary>
		/// The rule codes are 0 equal, 1 not equal, 4 greater, 5 greater or equal, 6 less, and 7
		/// less or equal; any other code, or either side failing to parse, yields false. The filter
		/// text goes through TryParse with NumberStyles.Number, so it may carry group separators,
		/// while the cell value uses the default integer style.
		/// </summary>
		public override bool Compare(object value, string strValue, int compareRule)
		{
			object obj = default(object);
			int num = default(int);
			if (value != null && int.TryParse((string)value, out num) && TryParse(strValue, out obj))
			{
				int num2 = (int)obj;
				switch (compareRule)
				{
				case 0:
					return num == num2;
				case 4:
					return num > num2;
				case 6:
					return num < num2;
				case 1:
					return num != num2;
				case 5:
					return num >= num2;
				case 7:
					return num <= num2;
				}
			}
			return false;
		}

		/// <summary>
		/// int.Parse throws on text that is not an integer, so callers with uncertain input should
		/// use TryParse.
		/// </summary>
		public override object Parse(string strValue)
		{
			return int.Parse(strValue);
		}

		public override bool TryParse(string strValue, out object value)
		{
			int result = default(int);
			bool result2 = int.TryParse(strValue, NumberStyles.Number, null, out result);
			if (result2)
			{
				value = result;
			}
			else
			{
				// On failure the out value is a boxed zero rather than null, and only the false
				// return marks it as invalid.
				value = 0;
			}
			return result2;
		}
	}
}
