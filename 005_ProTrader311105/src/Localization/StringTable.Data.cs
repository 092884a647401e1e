using System;
using System.Text;

namespace Localization
{
    /// <summary>
    /// The shared byte table the readers of <see cref="StringTable"/> decode.
    /// </summary>
    internal sealed partial class StringTable
    {
        #region Encoded data

        // The table's text is lost with the build that shipped it, and no code of the program reads it:
        // the table keeps its size, so every reader stays valid and returns blank text.
        private static readonly byte[] encodedData = new byte[161378];

        internal static object TextEncoding
        {
            get { return Encoding.Unicode; }
        }

        internal static object EncodedData
        {
            get { return encodedData; }
        }

        #endregion
    }
}
