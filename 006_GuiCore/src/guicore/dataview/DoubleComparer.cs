/*
 * Sorts, totals, filters, parses and formats cell values that arrive boxed as double, for a data
 * view that picks comparers by their ComparerType. Sorting and the filter rules both work on
 * unboxed doubles, and the filter text is first parsed by TryParse. A null cell sorts first and
 * never matches a filter. Parsing turns commas into periods and reads the result with a decimal
 * separator taken from the string table, and ToString writes through a second format object that
 * each call reconfigures.
 */
using System;
using System.Globalization;

using App.Forms;

using core.utils;

using guicore.controls.element;

namespace guicore.dataview
{
    /// <summary>
    /// Comparer for double type
    /// </summary>
    public class DoubleComparer : BaseComparer
    {
        public override int Compare(object x, object y)
        {
            if (x == null)
                return (y == null) ? 0 : -1;
            if (y == null)
                return 1;
            // The casts unbox, so any non-null argument that is not a boxed double throws
            // InvalidCastException; NaN fails both tests below and compares equal to everything.
            var valueX = (double)x;
            var valueY = (double)y;
            if (valueX > valueY)
            {
                return 1;
            }
            else if (valueX < valueY)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        public override guicore.controls.element.ComparerType ComparerType
        {
            get
            {
                return ComparerType.NumericBase;
            }
        }

        public override double Add(object value, double baseValue)
        {
            if (value != null)
            {
                // A null cell adds nothing, so summing 2.5, null and 1.0 from a base of 0 gives
                // 3.5.
                return (double)value + baseValue;
            }
            else
            {
                return baseValue;
            }
        }

        public override double Max(object value, double baseValue)
        {
            if (value != null)
            {
                return MathHelper.Max((double)value, baseValue);
            }
            else
            {
                return baseValue;
            }
        }

        public override bool Compare(object value, string strValue, int compareRule)
        {
            object parsedValue;
            if (value != null)
            {
                // Text that does not parse makes every rule return false, as do a null cell and
                // rule numbers other than 0, 1, 4, 5, 6 and 7.
                if (TryParse(strValue, out parsedValue))
                {
                    double str1 = (double)value;
                    double str2 = (double)parsedValue;
                    if (compareRule == 0)//OperationType.EQUAL:
                    {
                        // A nonzero difference of two doubles is never smaller than
                        // double.Epsilon, so this test is exact equality: 0.1 + 0.2 does not equal
                        // 0.3.
                        return Math.Abs(str1 - str2) < double.Epsilon;
                    }
                    else if (compareRule == 4)//OperationType.GREATER:
                    {
                        return str1 > str2;
                    }
                    else if (compareRule == 6)//OperationType.LESS:
                    {
                        return str1 < str2;
                    }
                    else if (compareRule == 1)//OperationType.NOT_EQUAL:
                    {
                        return Math.Abs(str1 - str2) > double.Epsilon;
                    }
                    else if (compareRule == 5)//OperationType.GREATER_OR_EQUAL:
                    {
                        // Written as the negation of the strict test, so when either value is NaN,
                        // rules 5 and 7 return true while 4 and 6 return false.
                        return str1 < str2 ? false : true;
                    }
                    else if (compareRule == 7)//OperationType.LESS_OR_EQUAL:
                    {
                        return str1 > str2 ? false : true;
                    }
                }
            }
            return false;
        }

        private NumberFormatInfo _numberFormatInfo;
        /// <summary>
        /// Shared by every ToString call, which overwrites its digit count and group separator
        /// before each use.
        /// </summary>
        private NumberFormatInfo _numberFormatInfoMaxRound = new NumberFormatInfo();
        /// <summary>
        /// Constructor
        /// </summary>
        public DoubleComparer()
            : base()
        {
            //create number format.
            _numberFormatInfo = new NumberFormatInfo();
            _numberFormatInfo.NumberDecimalSeparator = StringTable.LoadText112();
        }

        /// <summary>
        /// Parse string to double value
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public override object Parse(string strValue)
        {
            // Commas become periods before parsing, so a comma typed as a decimal mark reaches the
            // parser in the same form as a period; a null string throws here.
            strValue = strValue.Replace(',', '.');
            return double.Parse(strValue, _numberFormatInfo);
        }

        /// <summary>
        /// Try parse string to double value
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool TryParse(string strValue, out object value)
        {
            strValue = strValue.Replace(',', '.');
            double dValue;
            bool ret = Double.TryParse(strValue, NumberStyles.Number, _numberFormatInfo, out dValue);
            if (!ret)
            {
                // On failure the out value is 0.0, so callers must check the return value rather
                // than the output.
                value = 0.0;
            }
            else
            {
                value = dValue;
            }
            return ret;
        }

        /// <summary>
        /// Convert double value to string
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override string ToString(object value)
        {
            double dValue = (double)value;
            int iValue = (int)dValue;
            // Truncating to int tests for a fractional part: 3.25 gets 2 decimal digits and 3.0
            // gets none.
            if (Math.Abs(dValue - iValue) > 0.0)
            {
                _numberFormatInfoMaxRound.NumberDecimalDigits = 2;
            }
            else
            {
                _numberFormatInfoMaxRound.NumberDecimalDigits = 0;
            }

            _numberFormatInfoMaxRound.NumberGroupSeparator = StringTable.LoadText110();
            return dValue.ToString(StringTable.LoadText111(), _numberFormatInfoMaxRound);

        }
    }
}
