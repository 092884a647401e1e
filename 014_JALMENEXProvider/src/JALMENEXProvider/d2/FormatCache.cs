using System.Globalization;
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

        static FormatCache()
        {
            linePattern = StringResources.DecodeText277();
            dateTimePattern = StringResources.DecodeText278();
            fieldPattern = StringResources.DecodeText279();
            numberFormat = new NumberFormatInfo();
            numberFormat.NumberDecimalSeparator = StringResources.DecodeText269();
            dateTimeFormat = new DateTimeFormatInfo();
            dateTimeFormat.FullDateTimePattern = dateTimePattern;
        }

        public FormatCache()
        {
        }
    }
}
