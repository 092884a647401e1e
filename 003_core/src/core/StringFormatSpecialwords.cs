using System.Collections.Generic;

namespace App.Modes
{
    internal class ItemHolder
    {
        private List<TokenText> AliasList = new List<TokenText>();

        public ItemHolder()
        {
        }
    }
}
