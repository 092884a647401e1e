using core.messages;
using utils;

namespace App.Encryption
{
    internal partial class ErrorDecoder : MessageDecoder
    {
        #region public interface

        /// <summary>
        /// Forwards the context to MessageDecoder; this class adds no state of its own.
        /// </summary>
        internal ErrorDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }

        #endregion
    }
}
