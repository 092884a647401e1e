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

		public CompileResult Compile( string text )
		{
			CompileResult cr = new CompileResult( text );

			if ( BuildTree( text, cr ) )
			{
				BuildRPN( cr );
			}

			return cr;
		}

		private bool BuildTree( string text, CompileResult cr )
		{
			return true;
		}
	}
}
