using core.messages;

namespace App.Encryption
{
    internal partial class HistoryDecoder : LengthDecoder
    {
        #region public interface

        /// <summary>
        /// Hands the context to LengthDecoder and keeps no state of its own.
        /// </summary>
        internal HistoryDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
