using System;
using System.Collections.Generic;

namespace core.compilers
{
    public class CompileResult
    {
        private String text;
        private Unit compiledUnit = new Unit();
        private List<Token> tokenChain = new List<Token>();
        private List<Token> clearedTokenChain = new List<Token>();

        private Token errorCode;

        internal CompileResult(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Возвращает объект компиляции.
        /// </summary>
        public Unit CompiledUnit
        {
            get { return compiledUnit; }
        }

        /// <summary>
        /// Возвращает текст который был скомпилирован.
        /// </summary>
        public string Text
        {
            get { return text; }
        }

        /// <summary>
        /// Возвращает цепочку токенов.
        /// </summary>
        public List<Token> TokenChain
        {
            get { return tokenChain; }
        }

        /// <summary>
        /// Возвращает цепочку токенов без пробелов и коментариев.
        /// </summary>
        public List<Token> ClearedTokenChain
        {
            get { return clearedTokenChain; }
        }

        /// <summary>
        /// Возвращает токен с ошибкой, в случае неуспешной компиляции.
        /// </summary>
        public Token ErrorCode
        {
            get { return errorCode; }
            internal set { errorCode = value; }
        }
    }
}
