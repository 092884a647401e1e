using core.messages;

namespace App.Encryption
{
    internal partial class SimpleTextDecoder : TextDecoder
    {
        #region public interface

        /// <summary>
        /// Context goes straight to TextDecoder; this class stores nothing itself.
        /// </summary>
        internal SimpleTextDecoder(DecoderContext father)
            : base(father)
        {
        }

        #endregion
    }
}
