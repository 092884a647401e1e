namespace App.Encryption
{
    internal partial class ExtendedDecoder : LengthDecoder
    {
        #region public interface

        /// <summary>
        /// Forwards the context to LengthDecoder; nothing else is set up here.
        /// </summary>
        internal ExtendedDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
