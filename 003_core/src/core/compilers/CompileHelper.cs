/*
 * Holds regex patterns for identifiers and for number, string and hex literals.
 */
namespace core.compilers
{
		public class CompileHelper
		{
				public static readonly string IdentifierExspression = @"[a-zA-Z_][\w]*";
				public static readonly string NumberLiteralExpression = @"([\d]+\.[\d*]*|[\.][\d]+|[\d]+)([eE][\+-]?[\d]+)?L?";
				/// <summary>
				/// A quote inside the literal is written doubled, as in 'it''s'.
				/// </summary>
				public static readonly string StringLiteralExpression = @"'([^']|'')*'";
				public static readonly string HexNumberLiteralExpression = @"0[xX][0-9a-fA-F]+L?";
				public static readonly string ColorLiteralExpression = "";
				public static readonly string DateTimeLiteralExpression = "";
		}
}
