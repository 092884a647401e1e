using System.Collections.Generic;

namespace core.compilers
{
	public partial class Compiler
	{
		/// <summary>
		/// Puts each expression of the unit's functions in reverse Polish order: operands before their operators,
		/// by operator precedence (assignments and unary operators from the right); parentheses group; a call comes
		/// after its arguments, an index after the array and the index.
		/// </summary>
		private void BuildRPN( CompileResult cr )
		{
			foreach ( FuncDescriptor function in cr.CompiledUnit.Functions )
				for ( int i = 0; i < function.Expressions.Count; i++ )
					function.Expressions[i] = ToRPN( function.Expressions[i] );
		}

		/// <summary>
		/// The shunting-yard of one expression. Operators and calls go out as new tokens whose Value is the number
		/// of their operands (1 for a unary minus, 2 for a binary one).
		/// </summary>
		private static List<Token> ToRPN( List<Token> infix )
		{
			List<Token> output = new List<Token>();
			Stack<Token> operators = new Stack<Token>();
			Stack<int> arguments = new Stack<int>();
			bool operandEnded = false;
			for ( int i = 0; i < infix.Count; i++ )
			{
				Token token = infix[i];
				string text = token.ToString();
				if ( text == "(" || text == "[" )
				{
					operators.Push( token );
					arguments.Push( infix[i + 1].ToString() == ")" ? 0 : 1 );
					operandEnded = false;
				}
				else if ( text == "," )
				{
					while ( operators.Peek().ToString() != "(" && operators.Peek().ToString() != "[" )
						output.Add( operators.Pop() );
					arguments.Push( arguments.Pop() + 1 );
					operandEnded = false;
				}
				else if ( text == ")" || text == "]" )
				{
					while ( operators.Peek().ToString() != "(" && operators.Peek().ToString() != "[" )
						output.Add( operators.Pop() );
					Token open = operators.Pop();
					int count = arguments.Pop();
					if ( text == "]" )
						output.Add( new Token( "[]", 2, open.Position, TokenType.Operator ) );
					else if ( operators.Count > 0 && operators.Peek().TokenType == TokenType.Identifier )
					{
						Token call = operators.Pop();
						output.Add( new Token( call.ToString(), count, call.Position, TokenType.Identifier ) );
					}
					operandEnded = true;
				}
				else if ( token.TokenType == TokenType.Identifier && i + 1 < infix.Count && infix[i + 1].ToString() == "(" )
					operators.Push( token );
				else if ( token.TokenType == TokenType.Operator && operandEnded && ( text == "++" || text == "--" ) )
					output.Add( new Token( text, 1, token.Position, TokenType.Operator ) );
				else if ( token.TokenType == TokenType.Operator )
				{
					Token op = new Token( text, operandEnded ? 2 : 1, token.Position, TokenType.Operator );
					if ( operandEnded )
						while ( operators.Count > 0 && operators.Peek().TokenType == TokenType.Operator && PopsBefore( operators.Peek(), op ) )
							output.Add( operators.Pop() );
					operators.Push( op );
					operandEnded = false;
				}
				else
				{
					output.Add( token );
					operandEnded = true;
				}
			}
			while ( operators.Count > 0 )
				output.Add( operators.Pop() );
			return output;
		}

		/// <summary>
		/// Whether the stacked operator goes out before the binary operator comes: it binds tighter, or as tight
		/// and the operators group from the left.
		/// </summary>
		private static bool PopsBefore( Token stacked, Token op )
		{
			int precedence = Precedence( op );
			return Precedence( stacked ) > precedence || ( Precedence( stacked ) == precedence && precedence > 0 );
		}

		private static int Precedence( Token op )
		{
			if ( (int)op.Value == 1 )
				return 7;
			switch ( op.ToString() )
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
