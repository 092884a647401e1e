using core.messages;

namespace App.Encryption
{
    internal abstract class LengthDecoder : MessageDecoder
    {
        #region interface for nextors
        
        internal abstract int ExpectedLength { get; }
        #endregion

        internal LengthDecoder(DecoderContext parent) : base(parent) { }
    }
}
