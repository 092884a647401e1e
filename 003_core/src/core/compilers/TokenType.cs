namespace core.compilers
{
    /// <summary>
    /// Kind of a token of the script language (after DefaultTokenPatterns).
    /// </summary>
    public enum TokenType
    {
        Unknown,
        Whitespace,
        Comment,
        Identifier,
        IntegerLiteral,
        RealLiteral,
        StringLiteral,
        HexNumberLiteral,
        ColorLiteral,
        DateTimeLiteral,
        TimeLiteral,
        Operator,
        Delimiter
    }
}
