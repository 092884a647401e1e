namespace App.Encryption
{
    internal partial class LoginTextDecoder : TextDecoder
    {
        #region public interface

        /// <summary>
        /// Context passes straight to TextDecoder; this class adds no state.
        /// </summary>
        internal LoginTextDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
