/*
 * Holds nine pattern strings as static read-only fields. Each is decoded once from StringTable
 * when the type is first initialized, and every reader then shares that value.
 */
using App.Settings;

namespace core.compilers
{
    public class DefaultTokenPatterns
    {
        /// <summary>
        /// The constructor is private so the class is never instantiated, and the patterns are read
        /// through the type itself.
        /// </summary>
        private DefaultTokenPatterns()
        {
        }

        public readonly static string IdentifierExspression = StringTable.DecodeString006();
        public readonly static string IntegerLiteralExpression = StringTable.DecodeString007();
        public readonly static string RealLiteralExpression = StringTable.DecodeString008();
        public readonly static string StringLiteralExpression = StringTable.DecodeString009();
        public readonly static string HexNumberLiteralExpression = StringTable.DecodeString010();
        public readonly static string MQL4ColorLiteralExpression = StringTable.DecodeString011();
        public readonly static string MQL4ReversedDateTimeLiteralExpression = StringTable.DecodeString012();
        public readonly static string MQL4DateTimeLiteralExpression = StringTable.DecodeString013();
        public readonly static string MQL4TimeLiteralExpression = StringTable.DecodeString014();
    }
}
