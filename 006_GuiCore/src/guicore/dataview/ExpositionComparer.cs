/*
 * Orders Exposition values for sorting and tests their text against a filter string. The
 * two-object Compare defers to Exposition.CompareTo, while the rule-based Compare works only on
 * the value's ToString text.
 */
namespace guicore.dataview
{
    using core.data;
    using System;

    public class ExpositionComparer : BaseComparer
    {
        /// <summary>
        /// A null sorts before any Exposition and two nulls are equal; an argument of another type
        /// throws InvalidCastException.
        /// </summary>
        public override int Compare(object x, object y)
        {
            Exposition exposition = (Exposition) x;
            Exposition exposition2 = (Exposition) y;
            if ((exposition != null) && (exposition2 != null))
            {
                return exposition.CompareTo(exposition2);
            }
            if ((exposition == null) && (exposition2 == null))
            {
                return 0;
            }
            if (exposition == null)
            {
                return -1;
            }
            if (exposition2 == null)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Rule 0 is equal, 1 not equal, 2 contains, 3 does not contain, 4 greater, 5 greater or
        /// equal, 6 less, 7 less or equal; any other rule gives false. Ordering uses
        /// culture-sensitive string.Compare, where null is below every string.
        /// </summary>
        public override bool Compare(object value, string strValue, int compareRule)
        {
            string str = (value != null) ? value.ToString() : null;
            if (compareRule == 0)
            {
                return (str == strValue);
            }
            if (compareRule == 4)
            {
                return (string.Compare(str, strValue) > 0);
            }
            if (compareRule == 6)
            {
                return (string.Compare(str, strValue) < 0);
            }
            if (compareRule == 1)
            {
                return !(str == strValue);
            }
            if (compareRule == 5)
            {
                return (string.Compare(str, strValue) >= 0);
            }
            if (compareRule == 7)
            {
                return (string.Compare(str, strValue) <= 0);
            }
            if (compareRule == 2)
            {
                return ((str != null) && ((strValue != null) && (str.IndexOf(strValue) != -1)));
            }
            return ((compareRule == 3) && ((str != null) && ((strValue != null) && (str.IndexOf(strValue) == -1))));
        }
    }
}
