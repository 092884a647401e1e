namespace core.compilers
{
    /// <summary>
    /// Every field is set once in the constructor and only read afterwards.
    /// </summary>
    public class Token
    {
        private int position;

        public int Position
        {
            get { return position; }
        }
        /// <summary>
        /// Stored as object, so any type fits; TokenType is the only tag describing it.
        /// </summary>
        private object value;

        public object Value
        {
            get { return value; }
        }
        private string strValue;

        /// <summary>
        /// Returns the source text rather than Value, so a null strValue yields null.
        /// </summary>
        public override string ToString()
        {
            return strValue;
        }
        private TokenType tokenType;

        public TokenType TokenType
        {
            get { return tokenType; }
        }

        #region Contructors
        /// <summary>
        /// Constructs a token.
        /// </summary>
        /// <param name="strValue">The original string used to make the Token.</param>
        /// <param name="value">The double value of this token.</param>
        /// <param name="position">The position where this token starts.</param>
        /// <param name="tokenType">The type of this token.</param>
        public Token(string strValue, object value, int position, TokenType tokenType)
        {
            this.strValue = strValue;
            this.value = value;
            this.position = position;
            this.tokenType = tokenType;
        }
        #endregion
    }
}
