using System.Collections.Generic;
using core.data;
using core.utils;
using core.messages;


namespace App.Modes {
    class TokenText {
        #region Private members

        private string name;
        private string fullname;
        private List<NamedBase> Block;

        private static readonly char[] spaceSeparator = new char[] { ' ' };
        private static readonly char[] angleBrackets = new char[] { '<', '>' };
        private static readonly char[] angleBracketsAndHash = new char[] { '<', '>', '#' };

        #endregion

        private TokenText() {
        }

        /// <summary>
        /// A production of the grammar: head "&lt;name&gt;", alternative "symbol symbol ...", where "&lt;rule&gt;" names a rule,
        /// "&lt;#Class&gt;" a class of tokens and any other symbol the text of a token (a keyword, an operator).
        /// </summary>
        internal static TokenText Create(string head, string alternative) {
            TokenText production = new TokenText();
            production.name = head.Trim().Trim(angleBrackets);
            production.fullname = head.Trim() + " ::= " + alternative.Trim();
            production.Block = new List<NamedBase>();
            foreach (string symbol in alternative.Split(spaceSeparator, System.StringSplitOptions.RemoveEmptyEntries)) {
                if (symbol.StartsWith("<#") && symbol.EndsWith(">"))
                    production.Block.Add(new TradeModeSelector(symbol.Trim(angleBracketsAndHash)));
                else if (symbol.Length > 2 && symbol.StartsWith("<") && symbol.EndsWith(">"))
                    production.Block.Add(new NamedItem(symbol.Trim(angleBrackets)));
                else
                    production.Block.Add(new TradeModeSelector(symbol));
            }
            return production;
        }

        internal string Name {
            get { return name; }
        }

        /// <summary>
        /// The symbols of the production, in order: NamedItem for a rule, TradeModeSelector for a token.
        /// </summary>
        internal List<NamedBase> Symbols {
            get { return Block; }
        }

        override public string ToString() {
            return fullname;
        }
    }
}
