/*
 * Sorts Instrument values through their own CompareTo and tests an instrument's ToString text
 * against a filter string by a numbered rule.
 */
namespace guicore.dataview
{
    using core.data;
    using System;

    public class InstrumentComparer : BaseComparer
    {
        public override int Compare(object x, object y)
        {
            Instrument i1 = (Instrument) x;
            Instrument i2 = (Instrument) y;
            if ((i1 != null) && (i2 != null))
            {
                return i1.CompareTo(i2);
            }
            // With the first null the result is 0 if the second is null too and -1 otherwise, so
            // nulls sort first.
            if (i1 == null)
            {
                return (i2 == null) ? 0 : -1;
            }
            if (i2 == null)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Rules 0 and 1 test equality, 4 to 7 order the texts by culture-sensitive string.Compare,
        /// and 2 and 3 test substring presence; an unknown rule gives false.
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
                // A null on either side makes both substring rules false; "XYZ" against "Y" is
                // true for rule 2 and false for rule 3.
                return ((str != null) && ((strValue != null) && (str.IndexOf(strValue) != -1)));
            }
            return ((compareRule == 3) && ((str != null) && ((strValue != null) && (str.IndexOf(strValue) == -1))));
        }
    }
}
