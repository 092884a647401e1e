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
        /// <summary>Gives the pen the dash of a line style (0 solid .. 4 dash dot dot; the drawn styles 5..7 use a solid pen).</summary>
        internal static void SetPenStyle(System.Drawing.Pen pen, int style)
        {
            switch (style)
            {
                case OptionOne:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    break;
                case OptionTwo:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    break;
                case OptionThree:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                    break;
                case OptionFour:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                    break;
                default:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    break;
            }
        }
        /// <summary>Sets a pen for a sample of a line style: the dash of the style, and for the drawn styles (ticks, wave, dots) a pen one pixel wider.</summary>
        internal static void SetPenWidth(System.Drawing.Pen pen, int style)
        {
            SetPenStyle(pen, style);
            pen.Width = style >= OptionFive ? 2f : 1f;
        }
    }
}
