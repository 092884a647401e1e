using System.Collections.Generic;

namespace App.Encryption
{
    // a subscription request for a list of symbols
    internal partial class SymbolRequest
    {
        internal void Set(List<string> symbols)
        {
            this.symbols = symbols;
        }

        internal override interfaces.ResponseEventArgs Execute()
        {
            return Send(symbols.ToArray());
        }
    }
}
