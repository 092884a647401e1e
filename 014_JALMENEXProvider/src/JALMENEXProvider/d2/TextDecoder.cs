using core.messages;

namespace App.Encryption
{
    internal abstract class TextDecoder : MessageDecoder
    {
        #region interface for inheritors

        internal abstract Message[] DecodeText(string text);

        #endregion

        internal TextDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
    }
}
