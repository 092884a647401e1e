using core.messages;
using utils;

namespace App.Encryption
{
    internal partial class SizedDecoder : LengthDecoder
    {
        #region public interface
        /// <summary>
        /// Forwards the context to LengthDecoder; no fields are added here.
        /// </summary>
        internal SizedDecoder(DecoderContext father)
            : base(father)
        {
        }
        #endregion
    }
}
