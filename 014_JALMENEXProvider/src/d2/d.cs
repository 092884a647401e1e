using core.messages;
using utils;

namespace App.Encryption
{
    internal abstract class MessageDecoder
    {
        #region  interface for inheritors
        internal abstract Message[] Decode(byte[] messageBuffer);        
        #endregion

        #region  private
        private bool tradersOrNow;
        private DecoderContext parentObject;
        protected int MaxRetries = 3;
        #endregion

        internal MessageDecoder(DecoderContext parentObject)
        {
            this.parentObject = parentObject;
        }

        internal static readonly Message[] NoMessages = new Message[0];
    }
}
