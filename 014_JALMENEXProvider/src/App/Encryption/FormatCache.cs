using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace App.Encryption
{
    internal class FormatCache
    {
        private static string linePattern;
        private static Regex lineRegex;
        private static string dateTimePattern;
        private static string fieldPattern;
        private static Regex fieldRegex;
        private static NumberFormatInfo numberFormat;
        private static DateTimeFormatInfo dateTimeFormat;

        /// <summary>
        /// The patterns must be assigned before the regexes and formats that are built from them.
        /// </summary>
        static FormatCache()
        {
            linePattern = StringResources.DecodeText277();
            dateTimePattern = StringResources.DecodeText278();
            fieldPattern = StringResources.DecodeText279();
            lineRegex = new Regex(linePattern);
            fieldRegex = new Regex(fieldPattern);
            numberFormat = new NumberFormatInfo();
            numberFormat.NumberDecimalSeparator = StringResources.DecodeText269();
            dateTimeFormat = new DateTimeFormatInfo();
            dateTimeFormat.FullDateTimePattern = dateTimePattern;
        }

        public FormatCache()
        {
        }

        // A message text is records (lines) of fields; '\\', tab and line feed inside a field are escaped.
        internal static string[][] Split(string text)
        {
            string[] lines = lineRegex.Split(text);
            string[][] records = new string[lines.Length][];
            for (int i = 0; i < lines.Length; i++)
            {
                string[] fields = fieldRegex.Split(lines[i]);
                // Fields are unescaped only after splitting, so an escaped separator stays inside
                // its field.
                for (int j = 0; j < fields.Length; j++) fields[j] = Unescape(fields[j]);
                records[i] = fields;
            }
            return records;
        }

        internal static string Join(params object[] fields)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < fields.Length; i++)
            {
                // The separator goes only between fields, so three fields give two separators and
                // no trailing one.
                if (i > 0) sb.Append(fieldPattern);
                sb.Append(Escape(ToText(fields[i])));
            }
            return sb.ToString();
        }

        internal static string ToText(object value)
        {
            if (value == null) return "";
            if (value is double) return double.IsNaN((double)value) ? "" : ((double)value).ToString("R", numberFormat);
            if (value is DateTime) return ((DateTime)value).ToString(dateTimePattern, dateTimeFormat);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        internal static string Escape(string text)
        {
            // The backslash is doubled first; if it were done later, it would also double the
            // backslashes just added for the separators.
            return text.Replace("\\", "\\\\").Replace(fieldPattern, "\\t").Replace(linePattern, "\\n");
        }

        private static string Unescape(string text)
        {
            if (text.IndexOf('\\') < 0) return text;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                // A backslash takes the next character: t gives the field separator's first
                // character, n gives the line separator's, and any other character stands for
                // itself, so a doubled backslash gives one; a backslash at the very end is kept.
                if (c == '\\' && i + 1 < text.Length)
                {
                    c = text[++i];
                    if (c == 't') c = fieldPattern[0];
                    else if (c == 'n') c = linePattern[0];
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        internal static double ToDouble(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, numberFormat, out value) ? value : double.NaN;
        }

        internal static int ToInt(string text)
        {
            int value;
            // Text that does not parse, including an empty field, gives 0.
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        // times on the wire are UTC
        internal static DateTime ToTime(string text)
        {
            DateTime value;
            // AssumeUniversal reads a text with no zone as UTC, and AdjustToUniversal keeps the
            // result in UTC; unparsable text gives DateTime.MinValue.
            return DateTime.TryParseExact(text, dateTimePattern, dateTimeFormat, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out value)
                ? value : DateTime.MinValue;
        }
    }
}
