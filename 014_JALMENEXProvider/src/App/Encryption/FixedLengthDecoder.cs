namespace App.Encryption
{
    internal partial class FixedLengthDecoder : LengthDecoder
    {
        #region public interface

        /// <summary>
        /// Context passes unchanged to LengthDecoder; this class adds no fields.
        /// </summary>
        internal FixedLengthDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
