namespace App.Encryption
{
    internal partial class StubDecoder : MessageDecoder
    {
        #region public interface

        /// <summary>
        /// Context passes unchanged to MessageDecoder; this class adds no state.
        /// </summary>
        internal StubDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
