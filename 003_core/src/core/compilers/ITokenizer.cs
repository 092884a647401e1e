namespace core.compilers
{
    /// <summary>
    /// Splits a script text into tokens for the Compiler.
    /// </summary>
    public interface ITokenizer
    {
    }

    /// <summary>
    /// Resolves the names of a script (constants, variables, functions) for the Compiler.
    /// </summary>
    public interface IContextProcessor
    {
    }
}
