using System.Collections.Generic;
using core.compilers;

namespace App.Modes {
    internal partial class SeriesRegistry {
        private static readonly string ruleSeparator = "::=";
        private static readonly string alternativeSeparator = "|";
        private static readonly System.Text.RegularExpressions.Regex keywordPattern =
            new System.Text.RegularExpressions.Regex("^" + DefaultTokenPatterns.IdentifierExspression + "$");

        private HashSet<string> keywords = new HashSet<string>();

        // state of one Parse
        private List<Token> tokens;
        private Dictionary<string, TokenPosition> memo;
        private int farthest;

        /// <summary>
        /// The grammar of the rules "&lt;name&gt; ::= symbols | symbols ...", one rule a string (a name may come again
        /// with more alternatives; an empty alternative matches nothing). The first rule is the module. Rules are
        /// tried top-down, alternatives in order, so none may start with itself.
        /// </summary>
        internal static SeriesRegistry bootstrapCreateFromStringArray(string[] grammar) {
            SeriesRegistry registry = new SeriesRegistry();
            foreach (string rule in grammar) {
                int separator = rule.IndexOf(ruleSeparator);
                string head = rule.Substring(0, separator);
                List<string> alternative = new List<string>();
                foreach (string symbol in (rule.Substring(separator + ruleSeparator.Length) + " " + alternativeSeparator).Split(' ')) {
                    if (symbol != alternativeSeparator) {
                        alternative.Add(symbol);
                        continue;
                    }
                    TokenText production = TokenText.Create(head, string.Join(" ", alternative.ToArray()));
                    alternative.Clear();
                    if (registry.d_Module == null)
                        registry.d_Module = production;
                    if (!registry.d_Operators.ContainsKey(production.Name))
                        registry.d_Operators.Add(production.Name, new ItemHolder());
                    registry.d_Operators[production.Name].Alternatives.Add(production);
                    foreach (NamedBase item in production.Symbols)
                        if (item is TradeModeSelector && !((TradeModeSelector)item).IsClass && keywordPattern.IsMatch(item.Name))
                            registry.keywords.Add(item.Name);
                }
            }
            return registry;
        }

        /// <summary>
        /// Parses the tokens (no whitespace, no comments) as the module. Returns its tree, or null with the index of
        /// the token where the text stops matching (tokens.Count for its end).
        /// </summary>
        internal TokenPosition Parse(List<Token> tokens, out int errorIndex) {
            this.tokens = tokens;
            memo = new Dictionary<string, TokenPosition>();
            farthest = 0;
            TokenPosition module = MatchRule(d_Module.Name, 0);
            errorIndex = module == null ? farthest : System.Math.Max(farthest, module.End);
            return module != null && module.End == tokens.Count ? module : null;
        }

        private TokenPosition MatchRule(string name, int index) {
            string key = name + "@" + index;
            TokenPosition node;
            if (memo.TryGetValue(key, out node))
                return node;
            foreach (TokenText production in d_Operators[name].Alternatives) {
                node = MatchProduction(production, index);
                if (node != null)
                    break;
            }
            memo[key] = node;
            return node;
        }

        private TokenPosition MatchProduction(TokenText production, int index) {
            TokenPosition node = new TokenPosition(production, index);
            int at = index;
            foreach (NamedBase symbol in production.Symbols) {
                if (symbol is NamedItem) {
                    TokenPosition child = MatchRule(symbol.Name, at);
                    if (child == null)
                        return null;
                    node.Children.Add(child);
                    at = child.End;
                } else if (at < tokens.Count && ((TradeModeSelector)symbol).Matches(tokens[at], keywords)) {
                    at++;
                } else {
                    farthest = System.Math.Max(farthest, at);
                    return null;
                }
            }
            node.End = at;
            return node;
        }
    }
}
