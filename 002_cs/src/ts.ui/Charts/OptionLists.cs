namespace App.Charting
{
    internal class OptionLists
    {
        internal const int OptionZero = 0;
        internal const int OptionOne = 1;
        internal const int OptionTwo = 2;
        internal const int OptionThree = 3;
        internal const int OptionFour = 4;
        internal const int OptionFive = 5;
        internal const int OptionSix = 6;
        internal const int OptionSeven = 7;
        internal static string[] FullOptionNames = new string[]{StringDecryptor.DecryptString070(), StringDecryptor.DecryptString071(), StringDecryptor.DecryptString072(), StringDecryptor.DecryptString073(), StringDecryptor.DecryptString074(), StringDecryptor.DecryptString075(), StringDecryptor.DecryptString076(), StringDecryptor.DecryptString077()};
        internal static string[] ShortOptionNames = new string[]{StringDecryptor.DecryptString070(), StringDecryptor.DecryptString071(), StringDecryptor.DecryptString072(), StringDecryptor.DecryptString073(), StringDecryptor.DecryptString074()};
    }
}
