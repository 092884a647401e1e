using utils;

namespace App.Encryption
{
    internal partial class BinaryDecoder : MessageDecoder
    {
        #region public interface

        /// <summary>
        /// Passes the decoder context through to MessageDecoder unchanged and adds no fields.
        /// </summary>
        internal BinaryDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
