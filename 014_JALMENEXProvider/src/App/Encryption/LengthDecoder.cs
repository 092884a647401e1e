using core.messages;

namespace App.Encryption
{
    internal abstract class LengthDecoder : MessageDecoder
    {
        #region interface for nextors
        
        internal abstract int ExpectedLength { get; }
        #endregion

        internal LengthDecoder(DecoderContext parent) : base(parent) { }

        // the first record when it has the expected number of fields, else null
        internal string[] Fields(byte[] messageBuffer)
        {
            string[] fields = Records(messageBuffer)[0];
            return fields.Length >= ExpectedLength ? fields : null;
        }
    }
}
