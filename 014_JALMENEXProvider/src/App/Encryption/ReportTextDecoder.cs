namespace App.Encryption
{
    internal partial class ReportTextDecoder : TextDecoder
    {
        #region public interface

        /// <summary>
        /// Hands the context to TextDecoder; this class adds no fields.
        /// </summary>
        internal ReportTextDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
