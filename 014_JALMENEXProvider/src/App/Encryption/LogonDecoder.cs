using core.data;
using core.messages;
using core.connection;
using utils;


namespace App.Encryption
{
    internal partial class LogonDecoder :
        LengthDecoder
    {
        #region public interface

        /// <summary>
        /// Forwards the context to LengthDecoder; no extra initialisation happens here.
        /// </summary>
        internal LogonDecoder(DecoderContext parentObject)
            : base(parentObject)
        {
        }
        #endregion
    }
}
