using System;
using System.Collections.Generic;
using core;
using core.data;
using core.messages;

namespace App.Encryption
{
    internal partial class DecoderRegistry
    {
        // text message: its first field is the key of its decoder
        internal override Message[] Decode(byte[] messageBuffer)
        {
            string text = Text(messageBuffer);
            TextDecoder decoder;
            if (!textDecoders.TryGetValue(FormatCache.Split(text)[0][0], out decoder)) return null;
            return decoder.DecodeText(text);
        }
    }
}
