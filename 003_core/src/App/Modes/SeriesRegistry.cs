/*
 * Partial class, closed to outside construction, holding a TokenText and a string-keyed table of
 * ItemHolder entries.
 */
using System.Collections.Generic;

namespace App.Modes {
    internal partial class SeriesRegistry {
        private TokenText d_Module;

        private Dictionary<string, ItemHolder> d_Operators = new Dictionary<string, ItemHolder>();

        private SeriesRegistry() {
        }
    }
}
