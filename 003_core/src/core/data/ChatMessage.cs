using System;
using App.Settings;
using core.messages;
using core.utils;

namespace core.data
{
    /// <summary>
    /// Запись чата, получаемая в сообщении типа TextMessage.
    /// Определяет поля записи: идентификатор сессии, отправитель, получатель,
    /// текст сообщения и время события в UTC.
    /// </summary>
    public class ChatMessage : DataCacheBusinessObject
    {
        #region Fields

        private string sessionId;
        private string sender;
        private string recepient;
        private string text;
        private DateTime utсDateTime;

        #endregion

        #region Properties

        public string SessionId
        {
            get
            {
                return sessionId;
            }
        }

        public string Sender
        {
            get
            {
                return sender;
            }
        }

        public string Recepient
        {
            get
            {
                return recepient;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
        }

        public DateTime UTСDateTime
        {
            get
            {
                return utсDateTime;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Создает запись чата по полученному текстовому сообщению: идентификатор сессии,
        /// отправитель, получатель, текст сообщения и время UTC.
        /// </summary>
        /// <param name="dataCache">Кеш данных.</param>
        /// <param name="msg">Полученное текстовое сообщение.</param>
        public ChatMessage(BaseDataCache dataCache, TextMessage msg) :
            base(dataCache)
        {
            sessionId = msg.SessionId;
            sender = msg.Sender;
            recepient = msg.Recepient;
            text = msg.Text;
            utсDateTime = msg.UTCDateTime;
        }


        public override string ToString()
        {
            TimeZone timeZone = Helper.GetTimeZone(DataCache);
            string txt = Helper.GetLocalTime(utсDateTime, timeZone).ToString() + " ";

            if (sender != null)
            {
                if (sender != StringTable.DecodeString059())
                    txt += sender + ": ";
                else
                    txt += "Server message: ";
            }
            else
            {
                txt += "<unknown sender>: ";
            }

            txt += text + "\r\n";

            return txt;
        }

        #endregion
    }
}
