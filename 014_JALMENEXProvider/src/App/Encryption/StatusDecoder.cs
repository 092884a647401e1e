namespace App.Encryption
{
    internal partial class StatusDecoder : LengthDecoder
    {
        #region public interface

        /// <summary>
        /// Hands the context to LengthDecoder; this class has no setup of its own.
        /// </summary>
        internal StatusDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
