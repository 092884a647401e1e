/*
 * Holds seven internal static string-to-integer dictionaries shared across the assembly; none is
 * created here, so each stays null until some code assigns it.
 */
using System.Collections.Generic;

namespace App.Forms
{
	internal class LookupTables
	{
		internal static Dictionary <string, int> SymbolIds;
		internal static Dictionary <string, int> CodeIds;
		internal static Dictionary <string, int> ValueIds;
		internal static Dictionary <string, int> KeyIds;
		internal static Dictionary <string, int> FlagIds;
		internal static Dictionary <string, int> TypeIds;
		internal static Dictionary <string, int> StatusIds;
	}
}
