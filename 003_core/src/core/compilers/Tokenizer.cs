using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;

namespace core.compilers
{
    /// <summary>
    /// The script language's tokenizer: the token patterns of DefaultTokenPatterns, plus whitespace,
    /// comments, operators and delimiters. The longest operator wins; the first pattern that matches at a
    /// position gives the token.
    /// </summary>
    public class Tokenizer : ITokenizer
    {
        private static readonly string[] dateFormats = new string[] { "yyyy.M.d", "yyyy.M.d H:mm", "yyyy.M.d H:mm:ss" };
        private static readonly string[] reversedDateFormats = new string[] { "d.M.yyyy", "d.M.yyyy H:mm", "d.M.yyyy H:mm:ss" };
        private static readonly string[] timeFormats = new string[] { "H:mm", "H:mm:ss" };

        private List<Regex> patterns = new List<Regex>();
        private List<TokenType> types = new List<TokenType>();
        private List<string[]> formats = new List<string[]>();

        public Tokenizer()
        {
            Add(@"\s+", TokenType.Whitespace, null);
            Add(@"//[^\r\n]*|/\*[\s\S]*?\*/", TokenType.Comment, null);
            Add(DefaultTokenPatterns.MQL4ColorLiteralExpression, TokenType.ColorLiteral, null);
            Add(DefaultTokenPatterns.MQL4DateTimeLiteralExpression, TokenType.DateTimeLiteral, dateFormats);
            Add(DefaultTokenPatterns.MQL4ReversedDateTimeLiteralExpression, TokenType.DateTimeLiteral, reversedDateFormats);
            Add(DefaultTokenPatterns.MQL4TimeLiteralExpression, TokenType.TimeLiteral, timeFormats);
            Add(DefaultTokenPatterns.HexNumberLiteralExpression, TokenType.HexNumberLiteral, null);
            Add(DefaultTokenPatterns.RealLiteralExpression, TokenType.RealLiteral, null);
            Add(DefaultTokenPatterns.IntegerLiteralExpression, TokenType.IntegerLiteral, null);
            Add(DefaultTokenPatterns.StringLiteralExpression, TokenType.StringLiteral, null);
            Add(DefaultTokenPatterns.IdentifierExspression, TokenType.Identifier, null);
            Add(@"\+\+|--|\+=|-=|\*=|/=|==|!=|<=|>=|&&|\|\||[-+*/%<>=!&]", TokenType.Operator, null);
            Add(@"[(){}\[\];,#]", TokenType.Delimiter, null);
        }

        private void Add(string pattern, TokenType type, string[] valueFormats)
        {
            patterns.Add(new Regex(@"\G(?:" + pattern + ")"));
            types.Add(type);
            formats.Add(valueFormats);
        }

        public List<Token> Tokenize(string text)
        {
            List<Token> tokens = new List<Token>();
            int position = 0;
            while (position < text.Length)
            {
                Token token = null;
                for (int i = 0; i < patterns.Count && token == null; i++)
                {
                    Match match = patterns[i].Match(text, position);
                    if (match.Success && match.Length > 0)
                    {
                        object value = ParseValue(match.Value, types[i], formats[i]);
                        token = new Token(match.Value, value, position, value == null ? TokenType.Unknown : types[i]);
                    }
                }
                if (token == null)
                    token = new Token(text.Substring(position, 1), null, position, TokenType.Unknown);
                tokens.Add(token);
                position += token.ToString().Length;
            }
            return tokens;
        }

        private static string Unescape(Match escape)
        {
            switch (escape.Groups[1].Value)
            {
                case "n": return "\n";
                case "r": return "\r";
                case "t": return "\t";
                default: return escape.Groups[1].Value;
            }
        }

        /// <summary>
        /// The value a token stands for (the number, the unquoted string, the color, the date);
        /// null for a literal out of range, which makes the token Unknown.
        /// </summary>
        private static object ParseValue(string text, TokenType type, string[] valueFormats)
        {
            switch (type)
            {
                case TokenType.IntegerLiteral:
                    int number;
                    if (int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out number))
                        return number;
                    return null;
                case TokenType.HexNumberLiteral:
                    int hex;
                    if (int.TryParse(text.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out hex))
                        return hex;
                    return null;
                case TokenType.RealLiteral:
                    return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
                case TokenType.StringLiteral:
                    return Regex.Replace(text.Substring(1, text.Length - 2), @"\\(.)", Unescape);
                case TokenType.ColorLiteral:
                    string[] rgb = text.Substring(2, text.Length - 3).Split(',');
                    int r = int.Parse(rgb[0]), g = int.Parse(rgb[1]), b = int.Parse(rgb[2]);
                    if (r > 255 || g > 255 || b > 255)
                        return null;
                    return Color.FromArgb(r, g, b);
                case TokenType.DateTimeLiteral:
                case TokenType.TimeLiteral:
                    DateTime date;
                    if (!DateTime.TryParseExact(text.Substring(2, text.Length - 3), valueFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                        return null;
                    return type == TokenType.TimeLiteral ? DateTime.Today.Add(date.TimeOfDay) : date;
                default:
                    return text;
            }
        }
    }
}
