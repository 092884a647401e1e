using System.Collections.Generic;

namespace core.compilers
{
	public partial class Compiler
	{
		/// <summary>
		/// Puts the cleared token chain in reverse Polish order (operands before their operators,
		/// by operator precedence; parentheses group).
		/// </summary>
		private void BuildRPN( CompileResult cr )
		{
			List<Token> output = new List<Token>();
			Stack<Token> operators = new Stack<Token>();
			foreach ( Token token in cr.ClearedTokenChain )
			{
				string text = token.ToString();
				if ( token.TokenType == TokenType.Operator )
				{
					while ( operators.Count > 0 && operators.Peek().TokenType == TokenType.Operator
						&& Precedence( operators.Peek().ToString() ) >= Precedence( text ) )
						output.Add( operators.Pop() );
					operators.Push( token );
				}
				else if ( token.TokenType == TokenType.Delimiter && text == "(" )
					operators.Push( token );
				else if ( token.TokenType == TokenType.Delimiter && text == ")" )
				{
					while ( operators.Count > 0 && operators.Peek().ToString() != "(" )
						output.Add( operators.Pop() );
					if ( operators.Count == 0 )
					{
						cr.ErrorCode = token;
						return;
					}
					operators.Pop();
				}
				else
					output.Add( token );
			}
			while ( operators.Count > 0 )
			{
				Token token = operators.Pop();
				if ( token.TokenType != TokenType.Operator )
				{
					cr.ErrorCode = token;
					return;
				}
				output.Add( token );
			}
			cr.ClearedTokenChain.Clear();
			cr.ClearedTokenChain.AddRange( output );
		}

		private static int Precedence( string op )
		{
			switch ( op )
			{
				case "*": case "/": case "%": return 6;
				case "+": case "-": return 5;
				case "<": case ">": case "<=": case ">=": return 4;
				case "==": case "!=": return 3;
				case "&&": return 2;
				case "||": return 1;
				default: return 0;
			}
		}
	}
}
