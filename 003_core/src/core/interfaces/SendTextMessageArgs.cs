/*
 * Carries a request to send a text message to a recipient through a named vendor, plus the
 * callback to run afterwards. Recipient, vendor and text are fixed at construction, while Responce
 * stays writable so the handler can attach the outcome.
 */
using System;
using interfaces;
using core.data;

namespace core.interfaces
{
    public class SendTextMessageArgs: ParamEventArgs
    {
        string recepient;
        public string Recepient
        {
            get
            {
                return recepient;
            }
        }
        string vendor;
        public string Vendor
        {
            get
            {
                return vendor;
            }
        }
        string textMessage;
        public string TextMessage
        {
            get
            {
                return textMessage;
            }
        }
        /// <summary>
        /// Null until the handler assigns a result.
        /// </summary>
        ResponseEventArgs responce;
        public ResponseEventArgs Responce
        {
            get { return responce; }
            set { responce = value; }
        }
        public SendTextMessageArgs(string vendor, string recepient, string textMessage, EventHandler callBack):base(callBack)
        {
            this.recepient = recepient;
            this.vendor = vendor;
            this.textMessage = textMessage;
        }
    }

}
