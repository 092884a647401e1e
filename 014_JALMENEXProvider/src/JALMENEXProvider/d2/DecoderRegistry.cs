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
            requestProcessors.Add(StringResources.DecodeLoginKey(), new LoginTextDecoder(parentObject));
            requestProcessors.Add(StringResources.DecodeSimpleKey(), new SimpleTextDecoder(parentObject));
            requestProcessors.Add(StringResources.DecodeParserKey(), new TextParser(parentObject));
            requestProcessors.Add(StringResources.DecodeText063(), new RejectDecoder(parentObject));
            requestProcessors.Add(StringResources.DecodeReportKey(), new ReportTextDecoder(parentObject));
            requestProcessors.Add(StringResources.DecodeParsedKey(), new ParsedTextDecoder(parentObject));
        }
        #endregion

        private Dictionary<string, TextDecoder> requestProcessors = new Dictionary<string, TextDecoder>();
    }
}
