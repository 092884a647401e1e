using core.messages;
using utils;


namespace App.Encryption
{
    internal partial class CodeDecoder : MessageDecoder
    {
        #region public interface
        /// <summary>
        /// The code is fixed at construction; nothing shown here changes it later.
        /// </summary>
        internal CodeDecoder(int code, DecoderContext father) : base(father)
        {
            this.code = code;
        }
        #endregion
        private int code;
    }
}
