namespace App.Encryption
{
    internal partial class NoticeDecoder : MessageDecoder
    {
        #region public interface

        /// <summary>
        /// Hands the context to MessageDecoder; this class defines no fields.
        /// </summary>
        internal NoticeDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
