namespace App.Encryption
{
    internal partial class NullDecoder : MessageDecoder
    {
        #region public interface

        /// <summary>
        /// Context goes to MessageDecoder unchanged; this class stores nothing else.
        /// </summary>
        internal NullDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
