using System.Collections.Generic;
using core.data;
using utils;

namespace App.Encryption
{
    internal partial class DecoderRegistry : MessageDecoder
    {
        #region public interface

        public DecoderRegistry(DecoderContext parentObject)
            : base(parentObject)
        {
            textDecoders.Add(StringResources.DecodeLoginKey(), new LoginTextDecoder(parentObject));
            textDecoders.Add(StringResources.DecodeSimpleKey(), new SimpleTextDecoder(parentObject));
            textDecoders.Add(StringResources.DecodeParserKey(), new TextParser(parentObject));
            textDecoders.Add(StringResources.DecodeText063(), new RejectDecoder(parentObject));
            textDecoders.Add(StringResources.DecodeReportKey(), new ReportTextDecoder(parentObject));
            textDecoders.Add(StringResources.DecodeParsedKey(), new ParsedTextDecoder(parentObject));
        }
        #endregion

        private Dictionary<string, TextDecoder> textDecoders = new Dictionary<string, TextDecoder>();
    }
}
