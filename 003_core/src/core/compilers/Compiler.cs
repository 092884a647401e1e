/*
 * Compiles source text in two stages. BuildTree tokenizes the text, parses it with a
 * SeriesRegistry built from the grammar, declares the unit's constants, variables and functions,
 * and checks every name that the function bodies use. BuildRPN runs only after that succeeds.
 * Declare queues each function body with its descriptor, so Walk checks the bodies only once every
 * unit-level name is known, and a function may use a name declared further down. The state of one
 * compilation lives in its CompileResult: parse-tree indices point into its ClearedTokenChain, and
 * the first fault found is stored as its ErrorCode token.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using App.Modes;

namespace core.compilers
{
	public partial class Compiler
	{
		private SeriesRegistry _parser;
		private IContextProcessor _contextProcessor;
		private ITokenizer _tokenizer;

		public Compiler( string[] grammar, ITokenizer tokenizer, IContextProcessor contextProcessor )
		{
			_parser = SeriesRegistry.bootstrapCreateFromStringArray( grammar );
			_tokenizer = tokenizer;
			_contextProcessor = contextProcessor;
		}

		/// <summary>
		/// The result is returned whether or not compilation succeeded, and faults found while
		/// building the tree are recorded there as the ErrorCode token.
		/// </summary>
		public CompileResult Compile( string text )
		{
			CompileResult cr = new CompileResult( text );

			// BuildRPN is reached only when tree building returned true, so it sees only units
			// whose names all resolved.
			if ( BuildTree( text, cr ) )
			{
				BuildRPN( cr );
			}

			return cr;
		}

		/// <summary>
		/// Tokenizes and parses the text, then declares its constants, variables and functions in the unit and
		/// checks that every name the bodies use is declared (locally, in the unit, or by the context processor).
		/// On the first fault, ErrorCode is the token where it is.
		/// </summary>
		private bool BuildTree( string text, CompileResult cr )
		{
			// Every token goes to TokenChain, including whitespace and comments, while the parser
			// and all later index lookups use ClearedTokenChain, which drops them. Tokenizing
			// continues past an Unknown token so TokenChain stays complete, but only the first
			// Unknown is kept as the error.
			foreach ( Token token in _tokenizer.Tokenize( text ) )
			{
				cr.TokenChain.Add( token );
				if ( token.TokenType == TokenType.Unknown && cr.ErrorCode == null )
					cr.ErrorCode = token;
				if ( token.TokenType != TokenType.Whitespace && token.TokenType != TokenType.Comment )
					cr.ClearedTokenChain.Add( token );
			}
			if ( cr.ErrorCode != null )
				return false;

			int errorIndex;
			TokenPosition module = _parser.Parse( cr.ClearedTokenChain, out errorIndex );
			if ( module == null )
			{
				// An error index at or past the end means the input stopped too early, so a
				// zero-length Unknown token at text.Length marks the end of the text as the fault
				// position.
				cr.ErrorCode = errorIndex < cr.ClearedTokenChain.Count ? cr.ClearedTokenChain[errorIndex]
					: new Token( string.Empty, null, text.Length, TokenType.Unknown );
				return false;
			}

			// bodies[i] and functions[i] belong together, because Declare appends to both at once
			// and the loop below pairs them by index.
			List<TokenPosition> bodies = new List<TokenPosition>();
			List<FuncDescriptor> functions = new List<FuncDescriptor>();
			if ( !Declare( module, cr, bodies, functions ) )
				return false;
			for ( int i = 0; i < bodies.Count; i++ )
				if ( !Walk( bodies[i], functions[i], false, cr ) )
					return false;
			return true;
		}

		/// <summary>
		/// Maps the type keywords to CLR types. TypeOf indexes this table directly, so a keyword
		/// not listed here throws KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		static Compiler()
		{
			types["int"] = typeof( int );
			types["double"] = typeof( double );
			types["string"] = typeof( string );
			types["bool"] = typeof( bool );
			types["char"] = typeof( char );
			types["color"] = typeof( Color );
			types["datetime"] = typeof( DateTime );
			types["void"] = typeof( void );
		}

		/// <summary>
		/// The unit's declarations; the bodies of the functions wait for Walk, once every name of the unit is known.
		/// </summary>
		private bool Declare( TokenPosition node, CompileResult cr, List<TokenPosition> bodies, List<FuncDescriptor> functions )
		{
			// Each declaration case returns without visiting its children. Any other node, such as
			// the module root, is searched recursively.
			switch ( node.Name )
			{
				case "const_decl":
					// The constant's type is taken from the literal's runtime value, not written
					// in the source: '-3' yields the int -3 and so type int, while '2.5' yields
					// double.
					ConstDescriptor constant = new ConstDescriptor();
					constant.Name = NameOf( node, cr );
					constant.AccessType = Descriptor.PUBLIC;
					constant.Value = LiteralValue( node.Child( "literal" ), cr );
					if ( constant.Value == null )
						return false;
					constant.Type = constant.Value.GetType();
					return Added( cr.CompiledUnit.AddConstant( constant ), node, cr );
				case "var_decl":
					foreach ( TokenPosition declarator in All( node, "declarator" ) )
					{
						// All declarators of one declaration share its type keyword. extern makes
						// the variable PUBLIC; otherwise it stays PRIVATE to the unit.
						VarDescriptor variable = Variable( declarator, node, node.Has( "extern" ) ? Descriptor.PUBLIC : Descriptor.PRIVATE, cr );
						if ( declarator.Child( "literal" ) != null )
						{
							variable.Value = LiteralValue( declarator.Child( "literal" ), cr );
							if ( variable.Value == null )
								return false;
						}
						if ( !Added( cr.CompiledUnit.AddVariable( variable ), declarator, cr ) )
							return false;
					}
					return true;
				case "func_decl":
					FuncDescriptor function = new FuncDescriptor();
					function.Name = NameOf( node, cr );
					function.AccessType = Descriptor.PUBLIC;
					function.ReturnType = TypeOf( node, cr );
					foreach ( TokenPosition param in All( node.Child( "params" ), "param" ) )
					{
						FormalParam formal = new FormalParam();
						formal.Name = NameOf( param, cr );
						formal.Type = TypeOf( param, cr );
						// & is tested first, so a parameter with both & and [ is BY_REF. [ alone
						// makes it OPEN, and TypeOf turns its type into an array.
						formal.ParamType = param.Has( "&" ) ? FormalParam.BY_REF : param.Has( "[" ) ? FormalParam.OPEN : FormalParam.BY_VALUE;
						formal.AccessType = Descriptor.LOCAL;
						formal.Parent = function;
						function.FormalParams.Add( formal );
					}
					bodies.Add( node.Child( "block" ) );
					functions.Add( function );
					return Added( cr.CompiledUnit.AddFunction( function ), node, cr );
			}
			foreach ( TokenPosition child in node.Children )
				if ( !Declare( child, cr, bodies, functions ) )
					return false;
			return true;
		}

		/// <summary>
		/// A function's body: its locals, its expressions (in source order, for BuildRPN) and the names they use.
		/// </summary>
		private bool Walk( TokenPosition node, FuncDescriptor function, bool inExpression, CompileResult cr )
		{
			switch ( node.Name )
			{
				// Locals join InnerDescriptors in source order as they are met, so a reference
				// finds a local only after its declaration. An initializer is walked after its own
				// variable has been added.
				case "local_decl":
					foreach ( TokenPosition local in All( node, "local" ) )
					{
						VarDescriptor variable = Variable( local, node, Descriptor.LOCAL, cr );
						variable.Parent = function;
						function.InnerDescriptors.Add( variable );
						if ( local.Has( "=" ) )
						{
							// The stored range covers the whole local (name, = and expression).
							// Walking with inExpression true keeps the nested expr node from being
							// stored a second time.
							function.Expressions.Add( cr.ClearedTokenChain.GetRange( local.Index, local.End - local.Index ) );
							if ( !Walk( local.Child( "expr" ), function, true, cr ) )
								return false;
						}
					}
					return true;
				case "expr":
					// Only the outermost expr is stored, and nested expr nodes inherit
					// inExpression true. End is exclusive: Index 4 and End 9 take the five tokens
					// 4 to 8.
					if ( !inExpression )
						function.Expressions.Add( cr.ClearedTokenChain.GetRange( node.Index, node.End - node.Index ) );
					inExpression = true;
					break;
				case "ref":
					// Names resolve innermost first: locals and parameters, then the unit, then
					// the context processor. A ref's children are not visited.
					string name = cr.ClearedTokenChain[node.Index].ToString();
					if ( FindLocal( function, name ) == null && cr.CompiledUnit.Find( name ) == null && _contextProcessor.Resolve( name ) == null )
					{
						cr.ErrorCode = cr.ClearedTokenChain[node.Index];
						return false;
					}
					return true;
			}
			foreach ( TokenPosition child in node.Children )
				if ( !Walk( child, function, inExpression, cr ) )
					return false;
			return true;
		}

		private static Descriptor FindLocal( FuncDescriptor function, string name )
		{
			// Locals are searched before parameters, so a local named like a parameter hides it.
			foreach ( Descriptor local in function.InnerDescriptors )
				if ( local.Name == name )
					return local;
			foreach ( Descriptor formal in function.FormalParams )
				if ( formal.Name == name )
					return formal;
			return null;
		}

		private static VarDescriptor Variable( TokenPosition declarator, TokenPosition declaration, int accessType, CompileResult cr )
		{
			VarDescriptor variable = new VarDescriptor();
			variable.Name = NameOf( declarator, cr );
			variable.AccessType = accessType;
			// The type comes from the whole declaration, while [ on one declarator makes only that
			// variable an array: 'int a, b[]' gives int and int[].
			variable.Type = TypeOf( declaration, cr );
			if ( declarator.Has( "[" ) )
				variable.Type = variable.Type.MakeArrayType();
			return variable;
		}

		/// <summary>
		/// The type a node's type keyword names (an array for a parameter with []).
		/// </summary>
		private static Type TypeOf( TokenPosition node, CompileResult cr )
		{
			Type type = types[cr.ClearedTokenChain[node.Child( "type" ).Index].ToString()];
			return node.Name == "param" && node.Has( "[" ) ? type.MakeArrayType() : type;
		}

		private static string NameOf( TokenPosition node, CompileResult cr )
		{
			return cr.ClearedTokenChain[node.Child( "name" ).Index].ToString();
		}

		/// <summary>
		/// The value of a literal, negated after a minus (numbers only: else the literal is the error).
		/// </summary>
		private static object LiteralValue( TokenPosition literal, CompileResult cr )
		{
			// The value is the literal's last token, so a minus comes before it: '- 7' gives int
			// -7 and '- 1.5' gives double -1.5, while a minus before a string makes that string
			// token the error.
			Token token = cr.ClearedTokenChain[literal.End - 1];
			if ( !literal.Has( "-" ) )
				return token.Value;
			if ( token.Value is int )
				return -(int)token.Value;
			if ( token.Value is double )
				return -(double)token.Value;
			cr.ErrorCode = token;
			return null;
		}

		/// <summary>
		/// False, with the declared name as the error, when the unit already declares it.
		/// </summary>
		private static bool Added( bool added, TokenPosition node, CompileResult cr )
		{
			if ( !added )
				cr.ErrorCode = cr.ClearedTokenChain[node.Child( "name" ).Index];
			return added;
		}

		private static List<TokenPosition> All( TokenPosition node, string name )
		{
			List<TokenPosition> found = new List<TokenPosition>();
			foreach ( TokenPosition child in node.Children )
			{
				if ( child.Name == name )
					found.Add( child );
				else
					found.AddRange( All( child, name ) );
			}
			return found;
		}
	}
}
