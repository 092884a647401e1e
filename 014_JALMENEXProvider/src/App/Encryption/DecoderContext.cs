/*
 * Builds the table that picks a decoder for each incoming message code. The constructor fills it
 * once, creating one decoder per code and passing this context to each as its parent. The four
 * codes given to CodeDecoder share that class, with each instance keeping its own code. Every
 * other code gets a decoder class of its own.
 */
using System.Collections;
using System.Collections.Generic;
using core.messages;

namespace App.Encryption
{
    internal partial class DecoderContext
    {
        /// <summary>
        /// Keyed by message code. The indexer assignments below mean a code set twice keeps only
        /// its last decoder, where Add would throw instead.
        /// </summary>
        private Dictionary<int, MessageDecoder> decoders = new Dictionary<int, MessageDecoder>();
        private Hashtable pendingTable = new Hashtable();
        private Hashtable resultTable = new Hashtable();
        private Dictionary<string, int> codeIndex = new Dictionary<string, int>();

        internal DecoderContext()
        {
            decoders[Message.CODE_PING] = new CodeDecoder(Message.CODE_PING, this);
            decoders[MessageCodes.CodeHeartbeat] = new CodeDecoder(MessageCodes.CodeHeartbeat, this);
            decoders[Message.CODE_SESSIONEND] = new CodeDecoder(Message.CODE_SESSIONEND, this);
            decoders[MessageCodes.CodeLogout] = new CodeDecoder(MessageCodes.CodeLogout, this);
            decoders[Message.CODE_QUOTE] = new AuthDecoder(this);
            decoders[Message.CODE_INSTRUMENT_TYPE] = new EventDecoder(this);
            decoders[Message.CODE_INSTRUMENT] = new NullDecoder(this);
            decoders[Message.CODE_USERSTATUS] = new StubDecoder(this);
            decoders[Message.CODE_USER_GROUP] = new ExchangeDecoder(this);
            decoders[Message.CODE_OPENORDER] = new TickDecoder(this);
            decoders[Message.CODE_REMOVEORDER] = new ControlDecoder(this);
            decoders[Message.CODE_OPENPOSITION] = new NoticeDecoder(this);
            decoders[Message.CODE_CLOSEPOSITION] = new BinaryDecoder(this);
            decoders[Message.CODE_REFUSE_ORDER_EXECUTE] = new SizedDecoder(this);
            decoders[Message.CODE_REFUSE_ORDER_CREATE] = new LogonDecoder(this);
            decoders[Message.CODE_REFUSE_ORDER_REMOVE] = new HistoryDecoder(this);
            decoders[Message.CODE_BALANCE] = new ErrorDecoder(this);
            decoders[MessageCodes.CodeText] = new DecoderRegistry(this);
            // The literals 20 and 19 have the same values as MessageCodes.CodeCode20 and
            // CodeCode19.
            decoders[20] = new FixedLengthDecoder(this);
            decoders[19] = new ExtendedDecoder(this);
            decoders[Message.CODE_ACCOUNTSTATUS] = new StatusDecoder(this);
        }
    }
}
