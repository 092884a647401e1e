namespace App.Modes {
    internal partial class SeriesRegistry {
        private static readonly char[] ruleSeparators = new char[] { ' ', '\t', '=', ':' };

        /// <summary>
        /// A registry of the grammar's rules: each rule "name = ..." gets an entry under its name.
        /// </summary>
        internal static SeriesRegistry bootstrapCreateFromStringArray(string[] grammar) {
            SeriesRegistry registry = new SeriesRegistry();
            if (grammar != null) {
                foreach (string rule in grammar) {
                    if (rule == null)
                        continue;
                    string[] parts = rule.Trim().Split(ruleSeparators, System.StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length > 0 && !registry.d_Operators.ContainsKey(parts[0]))
                        registry.d_Operators.Add(parts[0], new ItemHolder());
                }
            }
            return registry;
        }
    }
}
