using System.Collections.Generic;

namespace core.compilers
{
    /// <summary>
    /// Splits a script text into tokens for the Compiler.
    /// </summary>
    public interface ITokenizer
    {
        /// <summary>
        /// Returns every token of the text in order, whitespace and comments included;
        /// a character that starts no token gives a token of TokenType.Unknown.
        /// </summary>
        List<Token> Tokenize(string text);
    }

    /// <summary>
    /// Resolves the names of a script (constants, variables, functions) for the Compiler.
    /// </summary>
    public interface IContextProcessor
    {
        /// <summary>
        /// Returns the descriptor of a name the script uses but does not declare, or null if it is unknown.
        /// </summary>
        Descriptor Resolve(string name);
    }
}
