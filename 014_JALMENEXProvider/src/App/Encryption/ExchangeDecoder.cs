using core.messages;
using utils;

namespace App.Encryption
{
    internal partial class ExchangeDecoder : MessageDecoder
    {
        #region public interface

        /// <summary>
        /// Context goes straight to MessageDecoder; this class defines no fields.
        /// </summary>
        internal ExchangeDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
