namespace App.Encryption
{
    internal partial class AuthDecoder : MessageDecoder
    {
        #region public interface

        /// <summary>
        /// Hands the decoder context straight to MessageDecoder and keeps no state of its own.
        /// </summary>
        internal AuthDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
