/*
 * Holds two lookup tables that each pair a code value and its bit length with one of the symbols 0
 * to 12. It also declares a tree node type that links two children and an entry. The constructor
 * only stores the given bar, and each instance builds its own copy of both tables through field
 * initializers.
 */
namespace App.Collections
{
	internal class SymbolCodec
	{
		/// <summary>
		/// These three values match symbols 10, 11 and 12 in both tables.
		/// </summary>
		private const byte SeparatorSymbol = 10;
		private const byte SignSymbol = 11;
		private const byte EscapeSymbol = 12;

		private PriceBar bar;

		/// <summary>
		/// Entry arguments are code, bit count, then symbol, which follows the constructor's
		/// parameter order rather than the field order.
		/// </summary>
		private CodeEntry[] primaryTable = new CodeEntry[]
		{
			new CodeEntry(28, 5, 0),
			new CodeEntry(5, 3, 1),
			new CodeEntry(12, 4, 2),
			new CodeEntry(13, 4, 3),
			new CodeEntry(58, 6, 4),
			new CodeEntry(59, 6, 5),
			new CodeEntry(60, 6, 6),
			new CodeEntry(61, 6, 7),
			new CodeEntry(62, 6, 8),
			new CodeEntry(126, 7, 9),
			new CodeEntry(0, 1, 10),
			new CodeEntry(4, 3, 11),
			new CodeEntry(127, 7, 12)
		};

		private CodeEntry[] secondaryTable = new CodeEntry[]
		{
			new CodeEntry(22, 5, 0),
			new CodeEntry(9, 4, 1),
			new CodeEntry(20, 5, 2),
			new CodeEntry(21, 5, 3),
			new CodeEntry(23, 5, 4),
			new CodeEntry(12, 4, 5),
			new CodeEntry(13, 4, 6),
			new CodeEntry(14, 4, 7),
			new CodeEntry(30, 5, 8),
			new CodeEntry(62, 6, 9),
			new CodeEntry(0, 1, 10),
			new CodeEntry(8, 4, 11),
			new CodeEntry(63, 6, 12)
		};

		internal SymbolCodec(PriceBar bar)
		{
			this.bar = bar;
		}

		private class CodeEntry
		{
			internal byte Symbol;
			internal int Code;
			internal int Bits;

			internal CodeEntry(int code, int bits, byte symbol)
			{
				Code = code;
				Bits = bits;
				Symbol = symbol;
			}
		}

		private class TreeNode
		{
			internal TreeNode Left;
			internal TreeNode Right;
			internal CodeEntry Entry;

			public TreeNode()
			{
			}
		}
	}
}
