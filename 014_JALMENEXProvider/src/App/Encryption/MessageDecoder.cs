using core.messages;
using utils;

namespace App.Encryption
{
    internal abstract class MessageDecoder
    {
        #region  interface for inheritors
        internal abstract Message[] Decode(byte[] messageBuffer);        
        #endregion

        #region  private
        private bool tradersOrNow;
        private DecoderContext parentObject;
        protected int MaxRetries = 3;
        #endregion

        internal MessageDecoder(DecoderContext parentObject)
        {
            this.parentObject = parentObject;
        }

        internal static readonly Message[] NoMessages = new Message[0];

        internal DecoderContext Parent
        {
            get { return parentObject; }
        }

        // the text after the code byte, as records of fields
        internal static string[][] Records(byte[] messageBuffer)
        {
            return FormatCache.Split(Text(messageBuffer));
        }

        internal static string Text(byte[] messageBuffer)
        {
            return EncodingHolder.Encoding.GetString(messageBuffer, 1, messageBuffer.Length - 1);
        }

        internal static string Field(string[] fields, int index)
        {
            return index < fields.Length ? fields[index] : "";
        }
    }
}
