/*
 * Base comparer with neutral defaults for subclasses to override: every pair compares equal, every
 * value passes a filter, Add and Max return the running value unchanged, and parsing fails.
 */
using System.Collections;
using System.Windows.Forms;

using guicore.controls.element;
using App.Forms;

namespace guicore.dataview
{
    public class BaseComparer : IComparer, IExtendedComparer, IParser
    {
        public virtual int Compare(object x, object y, SortOrder sortOrder)
        {
            if (sortOrder == SortOrder.Ascending)
            {
                // Ascending compares the arguments as given.
                return Compare(x, y);
            }
            else if (sortOrder == SortOrder.Descending)
            {
                // Descending swaps the arguments, so a subclass only needs the ascending rule.
                return Compare(y, x);
            }
            // Any other order, such as None, treats the values as equal.
            return 0;
        }

        public virtual int Compare(object x, object y)
        {
            return 0;
        }

        public virtual ComparerType ComparerType
        {
            get { return ComparerType.StringBase; }
        }

        public virtual bool Compare(object value, string strValue, int compareRule) { return true; }

        public virtual double Add(object value, double baseValue) { return baseValue; }

        public virtual double Max(object value, double baseValue) { return baseValue; }

        public virtual object Parse(string strValue)
        {
            return null;
        }

        public virtual bool TryParse(string stValue, out object value)
        {
            // Failure is reported with a null value and false.
            value = null;
            return false;
        }

        public virtual string ToString(object value)
        {
            // A null value is shown as a fixed text from the string table.
            return value == null ? StringTable.DecodeText14384Len8() : value.ToString();
        }
    }
}
