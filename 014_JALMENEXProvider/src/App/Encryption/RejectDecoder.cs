using core.messages;

namespace App.Encryption
{
    internal partial class RejectDecoder : TextDecoder
    {
        #region public interface

        /// <summary>
        /// Context passes straight to TextDecoder; no other setup happens here.
        /// </summary>
        internal RejectDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
