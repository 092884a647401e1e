/*
 * Compares, filters, totals and formats numeric table values that arrive as strings or doubles.
 * Text is parsed after commas are turned into dots, using a number format whose decimal separator
 * comes from the string table; empty or unparseable text counts as 0.0. The two-argument Compare
 * orders two strings by value. The three-argument Compare tests a double against typed filter text
 * by rule code, Add and Max fold values into running totals, and ToString(object) prints a double
 * with either zero or two decimals.
 */
using System;
using System.Globalization;

using guicore.controls.element;
using guicore.dataview;

using core.data;
using core.utils;


namespace Trading
{
    class NumericStringComparer : BaseComparer     // сравнение чисел
	{
		/// <summary>
		/// Parsing format, built once in the constructor.
		/// </summary>
		private NumberFormatInfo numberFormat;
        /// <summary>
        /// Reused across calls; ToString overwrites its decimal digits and group separator each
        /// time.
        /// </summary>
        private NumberFormatInfo tmpFormat = new NumberFormatInfo();
        //
        // Compare to rows
        //
        public override int Compare(object x, object y)
        {
            //
            object objl,objr;
            // TryParse returns true for every input, so both strings become doubles here. For
            // example, "abc" and "5" compare as 0 and 5, giving -1.
            if (TryParse((string)x, out objl) && TryParse((string)y, out objr))
            {
                double l = (double)objl;
                double r = (double)objr;
                if (l > r) return 1;
                if (l < r) return -1;
                return 0;
            }
            else
            {
                return string.Compare((string)x, (string)y);
            }
        }

        public override ComparerType ComparerType
        {
            get
            {
                return ComparerType.Numeric;
            }
        }

        /// <summary>
        /// A null value leaves the running total unchanged; a non-null value must be a boxed
        /// double.
        /// </summary>
        public override double Add(object value, double baseValue)
        {
            if (value != null)
            {
                return (double)value + baseValue;
            }
            return baseValue;
        }
        public override double Max(object value, double baseValue)
        {
            if (value != null)
            {
                return MathHelper.Max((double)value, baseValue);
            }
            return baseValue;
        }

        public override bool Compare(object value, string strValue, int compareRule)
        {
            object strVal;
            // Returns false when value is null. Rule codes: 0 equal, 1 not equal, 4 greater, 5
            // greater or equal, 6 less, 7 less or equal; any other code gives false.
            if (value != null && TryParse(strValue, out strVal))
            {
                double v1 = (double)value;
                double v2 = (double)strVal;
                if (compareRule == 0)
                {
                    // double.Epsilon is the smallest positive double, so this holds only when the
                    // difference is exactly zero.
                    return Math.Abs(v1-v2) < double.Epsilon;
                }
                else if (compareRule == 4)
                {
                    return (v1 > v2);
                }
                else if (compareRule == 6)
                {
                    return (v1 < v2);
                }
                else if (compareRule == 1)
                {
                    return Math.Abs(v1-v2) > double.Epsilon;
                }
                else if (compareRule == 5)
                {
                    return (v1 >= v2);
                }
                else if (compareRule == 7)
                {
                    return (v1 <= v2);
                }
            }
            return false;
        }

        public override object Parse(string strValue)
        {
            // Empty or null text gives 0.0; otherwise double.Parse throws on bad text, unlike
            // TryParse.
            if (string.IsNullOrEmpty(strValue))
            {
                return 0.0;
            }
            strValue = strValue.Replace(',', '.');
            return double.Parse(strValue, numberFormat);
        }
        public override bool TryParse(string strValue, out object value)
        {
            if (string.IsNullOrEmpty(strValue))
            {
                value = 0.0;
            }
            else
            {
                strValue = strValue.Replace(',', '.');
                double tmp;
                // A failed parse is not reported: value becomes 0.0 and the method still returns
                // true.
                if (!double.TryParse(strValue, NumberStyles.Number, numberFormat, out tmp))
                {
                    value = 0.0;
                }
                else
                {
                    value = tmp;
                }
            }
            return true;
        }
		#region Drawing methods
        public override string ToString(object value)
        {
            double val = (double)value;

            // The int cast truncates, and any fractional part selects two decimals. For example,
            // 12.5 prints with two decimals and 12.0 with none.
            int n = (int)val;
            if (Math.Abs(val - n) > 0)
            {
                tmpFormat.NumberDecimalDigits = 2;
            }
            else
            {
                tmpFormat.NumberDecimalDigits = 0;
            }

            // The group separator and the format pattern both come from the string table.
            tmpFormat.NumberGroupSeparator = StringTable.GetText031();

            return val.ToString(StringTable.GetText032(), tmpFormat);
        }

        //
        #endregion

        #region создание и уничтожение

        public NumericStringComparer()
        {
            // Only the decimal separator is customised; the rest of the format keeps the defaults
            // of a new NumberFormatInfo.
            numberFormat = new NumberFormatInfo();
            numberFormat.NumberDecimalSeparator = StringTable.GetText033();
        }
		#endregion
	}
}
