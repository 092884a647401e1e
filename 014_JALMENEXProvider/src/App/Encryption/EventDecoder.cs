using core.messages;
using utils;

namespace App.Encryption
{
    internal partial class EventDecoder : MessageDecoder
    {
        #region public interface

        /// <summary>
        /// Forwards the context to MessageDecoder and stores nothing itself.
        /// </summary>
        internal EventDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }

        #endregion
    }
}
