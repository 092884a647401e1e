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

        override public string ToString() {
            return fullname;
        }
    }
}
