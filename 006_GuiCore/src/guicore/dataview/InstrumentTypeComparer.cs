/*
 * Orders InstrumentType values with nulls first and matches them against filter text by their
 * string form. It uses the same rule numbers as DoubleComparer, plus 2 for contains and 3 for does
 * not contain.
 */
using System;

using core.data;

namespace guicore.dataview
{
    public class InstrumentTypeComparer : BaseComparer
    {

        public override int Compare(object x, object y)
        {
            var valueX = (InstrumentType)x;
            var valueY = (InstrumentType)y;

            if (valueX != null && valueY != null)
            {
                return valueX.CompareTo(valueY);
            }
            else if (valueX == null && valueY != null)
            {
                return -1;
            }
            else if (valueX != null)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public override bool Compare(object value, string strValue, int compareRule)
        {
            // A null value becomes a null string; string.Compare ranks null below any string, and
            // the contains and not-contains rules return false for it.
            string strValueObj = value != null ? value.ToString() : null;
            switch (compareRule)
            {
                case 0:
                    return strValueObj == strValue;
                case 4:
                    // string.Compare and IndexOf here use the current culture, so ordering and
                    // matches can differ between cultures.
                    return string.Compare(strValueObj, strValue) > 0;
                case 6:
                    return string.Compare(strValueObj, strValue) < 0;
                case 1:
                    return strValueObj != strValue;
                case 5:
                    return string.Compare(strValueObj, strValue) >= 0;
                case 7:
                    return string.Compare(strValueObj, strValue) <= 0;
                case 2:
                    return strValueObj != null && strValue != null && strValueObj.IndexOf(strValue) != -1;
                case 3:
                    return strValueObj != null && strValue != null && strValueObj.IndexOf(strValue) == -1;
                default:
                    return false;
            }
        }
    }
}
