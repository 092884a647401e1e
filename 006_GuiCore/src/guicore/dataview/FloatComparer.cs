/*
 * Sums, maximises, sorts, filters and formats boxed float cell values for a data view through the
 * BaseComparer overrides. Filter text goes through TryParse before Compare applies a numeric rule.
 * ToString reuses one NumberFormatInfo and resets its digits and group separator on every call.
 */
using System.Globalization;

namespace guicore.dataview
{
    public class FloatComparer : BaseComparer
    {
        /// <summary>
        /// Holds the decimal separator loaded from the string table. It is built once in the
        /// constructor and read by Parse and TryParse.
        /// </summary>
        private NumberFormatInfo baseDecimalSeparator;
        private NumberFormatInfo numberFormat = new NumberFormatInfo();

        public FloatComparer()
        {
            baseDecimalSeparator = new NumberFormatInfo();
            baseDecimalSeparator.NumberDecimalSeparator = App.Forms.StringTable.LoadText112();
        }

        /// <summary>
        /// A null cell leaves the running total unchanged. Any other value must be a boxed float.
        /// </summary>
        public override double Add(object value, double baseValue)
        {
            if (value != null)
                return baseValue + (float)value;

            return baseValue;
        }

        public override double Max(object value, double baseValue)
        {
            if (value != null)
                return System.Math.Max((float)value, baseValue);

            return baseValue;
        }
        /// <summary>
        /// Nulls sort before any number, and two nulls compare as equal.
        /// </summary>
        public override int Compare(object x, object y)
        {
            if (x == null)
                return (y == null) ? 0 : -1;
            if (y == null)
                return 1;
            float floatX = (float)x;
            float floatY = (float)y;
            if (floatX > floatY) return 1;
            if (floatX < floatY) return -1;
            return 0;
        }

        public override guicore.controls.element.ComparerType ComparerType
        {
            get { return guicore.controls.element.ComparerType.NumericBase; }
        }

        /// <summary>
        /// Rule codes are 0 equal, 1 not equal, 4 greater, 5 greater or equal, 6 less and 7 less or
        /// equal. A null cell, unparsable text or any other code gives false. Equality needs a
        /// difference below float.Epsilon, so only identical values match.
        /// </summary>
        public override bool Compare(object value, string strValue, int compareRule)
        {
            object thatValue;
            if (value != null && TryParse(strValue, out thatValue))
            {
                float thisValue = (float)value;
                float thatValueFloat =(float)thatValue;

                if (compareRule == 0)
                    return System.Math.Abs(thisValue - thatValueFloat) < float.Epsilon;

                if (compareRule == 4)
                    return thisValue > thatValueFloat;

                if (compareRule == 6)
                    return thisValue < thatValueFloat;

                if (compareRule == 1)
                    return System.Math.Abs(thisValue - thatValueFloat) > float.Epsilon;

                if (compareRule == 5)
                    return thisValue >= thatValueFloat;

                if (compareRule == 7)
                    return thisValue <= thatValueFloat;
            }
            return false;
        }

        public override object Parse(string strValue)
        {
            // Commas are turned into dots first, so both spellings reach the parser in the same
            // form.
            strValue = strValue.Replace(',', '.');
            return float.Parse(strValue, baseDecimalSeparator);
        }

        public override bool TryParse(string strValue, out object value)
        {
            strValue = strValue.Replace(',', '.');
            float value2;
            bool result = float.TryParse(strValue, NumberStyles.Number,
                baseDecimalSeparator, out value2);
            if (!result)
            {
                // On failure the out value is still a boxed 0f, not null.
                value = 0.0f;
                return false;
            }

            value = value2;
            return true;
        }

        public override string ToString(object value)
        {
            float valueFloat = (float)value;
            int valueInt = (int)valueFloat;
            // Casting to int truncates, so only a fractional part gets two decimals. For example,
            // 3.25 prints with 2 digits and 4.0 with none.
            if (System.Math.Abs(valueFloat - valueInt) > 0)
                numberFormat.NumberDecimalDigits = 2;
            else
                numberFormat.NumberDecimalDigits = 0;

            numberFormat.NumberGroupSeparator = App.Forms.StringTable.LoadText110();

            return valueFloat.ToString(App.Forms.StringTable.LoadText111(), numberFormat);
        }

    }
}
