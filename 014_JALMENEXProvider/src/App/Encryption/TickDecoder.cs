namespace App.Encryption
{
    internal partial class TickDecoder : MessageDecoder
    {
        #region public interface

        /// <summary>
        /// Hands the context to MessageDecoder; no other initialisation happens here.
        /// </summary>
        internal TickDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
