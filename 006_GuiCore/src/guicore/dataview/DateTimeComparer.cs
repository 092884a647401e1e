/*
 * Compares DateTime values for sorting and checks them against typed filter text using numbered
 * comparison rules. Text is turned into a date by first replacing '.' with '-' and then matching
 * exact patterns from the string table.
 */
using System;
using System.Collections.Generic;
using utils.resources;
using App.Forms;

namespace guicore.@dataview
{
    public class DateTimeComparer : BaseComparer
    {

        #region IComparer Members

        public override controls.element.ComparerType ComparerType
        {
            get { return controls.element.ComparerType.DateTimeBase; }
        }

        /// <summary>
        /// Nulls sort first: two nulls are equal, and a null comes before any value. Otherwise the
        /// tick counts decide. Any other non-null type fails the DateTime cast with an
        /// InvalidCastException.
        /// </summary>
        public override int Compare(object x, object y)
        {
            if (x == null)
                return (y == null) ? 0 : -1;
            if (y == null)
                return 1;
            long nx;
            long ny;
            
            nx = ((DateTime)x).Ticks;
            ny = ((DateTime)y).Ticks;

            if (nx > ny)
                return 1;
            else if (nx < ny)
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// Rule codes: 0 equal, 1 not equal, 4 greater, 5 greater or equal, 6 less, 7 less or
        /// equal, with the stored value on the left. For example, a value one tick after the parsed
        /// text passes rules 1, 4 and 5. Any other code, a null value or text that will not parse
        /// gives false.
        /// </summary>
        public override bool Compare(object value, string strValue, int compareRule)
        {
            object value1;
            if ((value != null) && TryParse(strValue, out value1))
            {
                DateTime dtValue = (DateTime)value;
                DateTime dtValue1 = (DateTime)value1;
                long val1 = dtValue.Ticks;
                long val2 = dtValue1.Ticks;
                if (compareRule == 0)
                    return val1 == val2;
                else if (compareRule == 4)
                    return val1 > val2;
                else if (compareRule == 6)
                    return val1 < val2;
                else if (compareRule == 1)
                    return val1 != val2;
                else if (compareRule == 5)
                    return val1 >= val2;
                else if (compareRule == 7)
                    return val1 <= val2;
            }
            return false;
        }

        #endregion
        #region .ctors

        public DateTimeComparer()
        {
        }

        #endregion


        /// <summary>
        /// Uses only the first pattern and the invariant culture, and throws a FormatException when
        /// the text does not match.
        /// </summary>
        public override object Parse(string strValue)
        {
            strValue = strValue.Replace('.', '-');
            System.Globalization.DateTimeFormatInfo info = System.Globalization.DateTimeFormatInfo.InvariantInfo;
            return System.DateTime.ParseExact(strValue, StringTable.LoadText101(), info);
        }

        /// <summary>
        /// Tries three patterns in turn with the current culture, because the provider is null. The
        /// first match wins. On failure, value is DateTime.MinValue and the result is false.
        /// </summary>
        public override bool TryParse(string strValue, out object value)
        {
            System.DateTime dt;
            strValue = strValue.Replace('.', '-');
            if (System.DateTime.TryParseExact(strValue, StringTable.LoadText101(), null, System.Globalization.DateTimeStyles.None, out dt) ||
                System.DateTime.TryParseExact(strValue, StringTable.LoadText276(), null, System.Globalization.DateTimeStyles.None, out dt) ||
                System.DateTime.TryParseExact(strValue, StringTable.LoadText277(), null, System.Globalization.DateTimeStyles.None, out dt)
                )
            {
                value = dt;
                return true;
            }
            value = System.DateTime.MinValue;
            return false;
        }


    }
}
