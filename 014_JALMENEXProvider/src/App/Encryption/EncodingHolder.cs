/*
 * Holds one shared UTF8Encoding behind a static property; the protected constructor keeps classes
 * outside its subclasses from creating more holders.
 */
using System.Text;

namespace App.Encryption
{
    internal class EncodingHolder
    {
        private UTF8Encoding encoding = new UTF8Encoding();

        protected EncodingHolder()
        {
        }

        private static EncodingHolder instance = new EncodingHolder();

        internal static UTF8Encoding Encoding
        {
            get { return instance.encoding; }
        }
    }
}
