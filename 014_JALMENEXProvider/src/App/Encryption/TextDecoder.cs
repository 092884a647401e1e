/*
 * Base for decoders of text messages: Decode turns the message bytes into a string with the base
 * class's Text, then passes it to DecodeText, which each subclass implements.
 */
using core.messages;

namespace App.Encryption
{
    internal abstract class TextDecoder : MessageDecoder
    {
        #region interface for inheritors

        internal abstract Message[] DecodeText(string text);

        internal override Message[] Decode(byte[] messageBuffer)
        {
            return DecodeText(Text(messageBuffer));
        }

        #endregion

        internal TextDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
    }
}
