/*
 * Formats decimal, double, float, int and long values as fixed-point or plain integer text. It
 * uses one NumberFormatInfo seeded from the current culture, and prepends a caller-set prefix for
 * positive values and another for negative ones. Zero never gets a prefix. The fraction digit
 * count is shared state: both digit setters write it, and every later format call reads it.
 */
using System.Globalization;

namespace utils
{
    public class DecimalFormat
    {
        private NumberFormatInfo nfi = new NumberFormatInfo();
        private string negativeValuePrefix = "";
        private string positiveValuePrefix = "";
        public DecimalFormat()
        {
            nfi.NumberGroupSizes = NumberFormatInfo.CurrentInfo.NumberGroupSizes;
            // The decimal separator, group separator and fraction digits come from the culture's
            // percent settings rather than its number settings.
            nfi.NumberDecimalSeparator = NumberFormatInfo.CurrentInfo.PercentDecimalSeparator;
            nfi.NumberGroupSeparator = NumberFormatInfo.CurrentInfo.PercentGroupSeparator;
            nfi.PositiveSign = NumberFormatInfo.CurrentInfo.PositiveSign;
            nfi.NegativeSign = NumberFormatInfo.CurrentInfo.NegativeSign;
            nfi.NumberDecimalDigits = NumberFormatInfo.CurrentInfo.PercentDecimalDigits;
            // NaN fails both comparisons in the double and float overloads, so it reaches the zero
            // branch and formats as an empty string. Infinity is greater than 0, so it yields only
            // the positive prefix.
            nfi.NaNSymbol = "";
            nfi.NegativeInfinitySymbol = "";
            nfi.PositiveInfinitySymbol = "";
        }

        /// <summary>
        /// Returns the live instance, so changes made through it affect every later call.
        /// </summary>
        public NumberFormatInfo getNumberFormatInfo()
        {
            return nfi;
        }

        public string FormatDouble(decimal value)
        {
            if (value > 0.0M)
            {
                // "F" pads or rounds to NumberDecimalDigits, and a negative number keeps its own
                // sign after the prefix. For example, prefix "(" on -1.5 with 2 digits gives
                // "(-1.50".
                return positiveValuePrefix + value.ToString("F", nfi);
            }
            else if (value < 0.0M)
            {
                return negativeValuePrefix + value.ToString("F", nfi);
            }
            else
            {
                return value.ToString("F", nfi);
            }
        }

        public string FormatDouble(double value)
        {
            if (value > 0)
            {
                return positiveValuePrefix + value.ToString("F", nfi);
            }
            else if (value < 0)
            {
                return negativeValuePrefix + value.ToString("F", nfi);
            }
            else
            {
                return value.ToString("F", nfi);
            }
        }

        public string FormatDouble(float value)
        {
            if (value > 0)
            {
                return positiveValuePrefix + value.ToString("F", nfi);
            }
            else if (value < 0)
            {
                return negativeValuePrefix + value.ToString("F", nfi);
            }
            else
            {
                return value.ToString("F", nfi);
            }
        }

        public string FormatLong(int value)
        {
            if (value > 0)
            {
                // "D" writes digits with no group separators, so NumberGroupSizes has no effect on
                // integers.
                return positiveValuePrefix + value.ToString("D", nfi);
            }
            else if (value < 0)
            {
                return negativeValuePrefix + value.ToString("D", nfi);
            }
            else
            {
                // Zero returns a literal "0" without consulting nfi or any prefix, unlike the
                // fixed-point overloads, which format zero with fraction digits.
                return "0";
            }
        }

        public string FormatLong(long value)
        {
            if (value > 0)
            {
                return positiveValuePrefix + value.ToString("D", nfi);
            }
            else if (value < 0)
            {
                return negativeValuePrefix + value.ToString("D", nfi);
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Both setters write the same property, so the last call wins. For example,
        /// setMinimumFractionDigits(2) followed by setMaximumFractionDigits(4) formats every value
        /// with 4 digits.
        /// </summary>
        public void setMaximumFractionDigits(int t)
        {
            nfi.NumberDecimalDigits = t;
        }

        public void setMinimumFractionDigits(int t)
        {
            nfi.NumberDecimalDigits = t;
        }

        public string NegativePrefix
        {
            set
            {
                negativeValuePrefix = value;
            }
            get
            {
                return negativeValuePrefix;
            }
        }

        public string PositivePrefix
        {
            set
            {
                positiveValuePrefix = value;
            }
            get
            {
                return positiveValuePrefix;
            }
        }
    }
}
