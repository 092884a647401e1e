/*
 * Names and values of three modes, paired by array position; for example, ModeTwo, which is 2,
 * pairs with the third name.
 */
namespace App.Charting
{
    internal class ModeLists
    {
        internal const int ModeNone = 0;
        internal const int ModeTwo = 2;
        internal const int ModeOne = 1;
        internal static string[] ModeNames = new string[]{StringDecryptor.DecryptString067(), StringDecryptor.DecryptString068(), StringDecryptor.DecryptString069()};
        internal static object[] ModeValues = new object[]{0, 1, 2};
    }
}
