using System.Collections;
using System.Collections.Generic;

namespace App.Encryption
{
    internal partial class DecoderContext
    {
        private Dictionary<int, MessageDecoder> decoders = new Dictionary<int, MessageDecoder>();
        private Hashtable pendingTable = new Hashtable();
        private Hashtable resultTable = new Hashtable();
        private Dictionary<string, int> codeIndex = new Dictionary<string, int>();

        internal DecoderContext()
        {
            decoders[255] = new CodeDecoder(255, this);
            decoders[10] = new CodeDecoder(10, this);
            decoders[15] = new CodeDecoder(15, this);
            decoders[254] = new CodeDecoder(254, this);
            decoders[1] = new AuthDecoder(this);
            decoders[31] = new EventDecoder(this);
            decoders[2] = new NullDecoder(this);
            decoders[14] = new StubDecoder(this);
            decoders[41] = new ExchangeDecoder(this);
            decoders[27] = new TickDecoder(this);
            decoders[26] = new ControlDecoder(this);
            decoders[17] = new NoticeDecoder(this);
            decoders[18] = new BinaryDecoder(this);
            decoders[24] = new SizedDecoder(this);
            decoders[23] = new LogonDecoder(this);
            decoders[35] = new HistoryDecoder(this);
            decoders[28] = new ErrorDecoder(this);
            decoders[3] = new DecoderRegistry(this);
            decoders[20] = new FixedLengthDecoder(this);
            decoders[19] = new ExtendedDecoder(this);
            decoders[44] = new StatusDecoder(this);
        }
    }
}
