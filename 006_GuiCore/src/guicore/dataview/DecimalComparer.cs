/*
 * Comparer for boxed decimal values: it orders them with nulls first, folds them into double
 * totals, tests them against filter text, and parses and formats them. Parsing turns commas into
 * periods and uses a NumberFormatInfo whose decimal separator comes from StringTable. Formatting
 * shows two decimal digits only when the value has a fractional part.
 */
using System;
using System.Globalization;

using guicore.controls.element;
using App.Forms;

namespace guicore.dataview
{
    public class DecimalComparer : BaseComparer
    {
        public override int Compare(object x, object y)
        {
            // Nulls sort first and two nulls are equal; any other value must be a boxed decimal,
            // because unboxing another type throws.
            if (x == null)
                return (y == null) ? 0 : -1;
            if (y == null)
                return 1;
            decimal dx = (decimal)x;
            decimal dy = (decimal)y;
            if (dx > dy)
                return 1;
            else if (dx < dy)
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// Null values add nothing and cannot raise the maximum, so the running base value is
        /// returned unchanged.
        /// </summary>
        public override double Add(object value, double baseValue)
        {
            return (value != null) ? (double)(decimal)value + baseValue : baseValue;
        }

        public override double Max(object value, double baseValue)
        {
            return (value != null) ? System.Math.Max((double)(decimal)value, baseValue) : baseValue;
        }

        public override ComparerType ComparerType { get { return ComparerType.NumericBase; } }

        /// <summary>
        /// Returns false for a null value, for text that does not parse, or for a rule that matches
        /// none of the six cases.
        /// </summary>
        public override bool Compare(object value, string strValue, int compareRule)
        {
            if (value == null)
                return false;
            object o;
            if (TryParse(strValue, out o))
            {
                decimal d1 = (decimal)value;
                decimal d2 = (decimal)o;
                if (compareRule == (int)CompareRule.Equal)
                    return d1 == d2;
                if (compareRule == (int)CompareRule.Greaters)
                    return d1 > d2;
                if (compareRule == (int)CompareRule.Less)
                    return d1 < d2;
                if (compareRule == (int)CompareRule.NotEqual)
                    return d1 != d2;
                if (compareRule == (int)CompareRule.GreatersEqual)
                    return d1 >= d2;
                if (compareRule == (int)CompareRule.LessEqual)
                    return d1 <= d2;
            }
            return false;
        }

        NumberFormatInfo ni;

        public DecimalComparer()
            : base()
        {
            ni = new NumberFormatInfo();
            ni.NumberDecimalSeparator = StringTable.LoadText112();
        }

        public override object Parse(string strValue)
        {
            // Commas are replaced before parsing, so either separator typed by a user reaches ni
            // as a period.
            strValue = strValue.Replace(',', '.');
            return Decimal.Parse(strValue, ni);
        }

        public override bool TryParse(string strValue, out object value)
        {
            strValue = strValue.Replace(',', '.');
            decimal d;
            bool res = Decimal.TryParse(strValue, NumberStyles.Number, ni, out d);
            if (!res)
            {
                // On failure the out value is a decimal zero with scale 1, and false is returned.
                value = new Decimal(0, 0, 0, false, 1);
            }
            else
            {
                value = d;
            }
            return res;
        }

        NumberFormatInfo n3i = new NumberFormatInfo();

        public override string ToString(object value)
        {
            if (value == null)
                return string.Empty;
            // The fraction test truncates the double to an int: 12.5 selects 2 decimal digits and
            // 12 selects 0. n3i is a shared field that every call changes.
            double d = (double)(decimal)value;
            int di = (int)d;
            if (System.Math.Abs(d - di) > 0)
                n3i.NumberDecimalDigits = 2;
            else
                n3i.NumberDecimalDigits = 0;
            n3i.NumberGroupSeparator = StringTable.LoadText110();
            return d.ToString(StringTable.LoadText111(), n3i);
        }
    }
}
