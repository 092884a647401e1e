using App.Settings;
using System.Collections.Generic;
using core.compilers;

namespace App.Modes
{
    class TradeModeSelector : NamedBase
    {
        private bool _matchesFirstMode;
        private bool _matchesSecondMode;

        internal TradeModeSelector(string data)
            : base(data)
        {
            _matchesFirstMode = data == StringTable.DecodeString149();
            _matchesSecondMode = data == StringTable.DecodeString150();
        }

        /// <summary>
        /// Whether the token stands here: any identifier that is no keyword (first class), any literal
        /// (second class), else the token of the same text.
        /// </summary>
        internal bool Matches(Token token, HashSet<string> keywords)
        {
            if (_matchesFirstMode)
                return token.TokenType == TokenType.Identifier && !keywords.Contains(token.ToString());
            if (_matchesSecondMode)
                return token.TokenType >= TokenType.IntegerLiteral && token.TokenType <= TokenType.TimeLiteral;
            return token.ToString() == Name;
        }

        /// <summary>
        /// Whether this symbol is a token class rather than a token text.
        /// </summary>
        internal bool IsClass
        {
            get { return _matchesFirstMode || _matchesSecondMode; }
        }
    }
}
