using System.Collections.Generic;

namespace App.Modes
{
    internal class ItemHolder
    {
        private List<TokenText> AliasList = new List<TokenText>();

        public ItemHolder()
        {
        }

        /// <summary>
        /// The productions of one rule, in the order the grammar gives them (the first that matches wins).
        /// </summary>
        internal List<TokenText> Alternatives
        {
            get { return AliasList; }
        }
    }
}
