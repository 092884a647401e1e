using System.Collections.Generic;

namespace App.Modes {
    /// <summary>
    /// A node of the parse tree: the production (owner) matched from token index on, up to End, with the nodes
    /// of its rule symbols.
    /// </summary>
    class TokenPosition {
        private TokenText owner;
        private int index;
        private int end;
        private List<TokenPosition> children = new List<TokenPosition>();

        internal TokenPosition(TokenText owner, int index) {
            this.owner = owner;
            this.index = index;
        }

        internal TokenText Owner {
            get { return owner; }
        }

        internal string Name {
            get { return owner.Name; }
        }

        internal int Index {
            get { return index; }
        }

        internal int End {
            get { return end; }
            set { end = value; }
        }

        internal List<TokenPosition> Children {
            get { return children; }
        }

        /// <summary>
        /// The first node of the rule among the children, or null.
        /// </summary>
        internal TokenPosition Child(string name) {
            foreach (TokenPosition child in children)
                if (child.Name == name)
                    return child;
            return null;
        }

        /// <summary>
        /// Whether the matched production holds the token text (a keyword, an operator).
        /// </summary>
        internal bool Has(string text) {
            foreach (NamedBase symbol in owner.Symbols)
                if (symbol is TradeModeSelector && symbol.Name == text)
                    return true;
            return false;
        }
    }
}
