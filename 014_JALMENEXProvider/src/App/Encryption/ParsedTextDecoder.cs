namespace App.Encryption
{
    internal partial class ParsedTextDecoder : TextDecoder
    {
        #region public interface

        /// <summary>
        /// Forwards the context to TextDecoder and keeps no state of its own.
        /// </summary>
        internal ParsedTextDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
