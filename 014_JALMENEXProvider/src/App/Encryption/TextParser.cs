namespace App.Encryption
{
    internal partial class TextParser : TextDecoder
    {
        #region public interface

        /// <summary>
        /// Forwards the context to TextDecoder and keeps no fields of its own.
        /// </summary>
        internal TextParser(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
