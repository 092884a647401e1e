namespace App.Encryption {
    // The encrypted string table of this plug-in is lost (no blob survives): its texts are given as literals.
    internal sealed partial class StringResources {
        internal static string DecodeDaylightName () { return "Moscow Daylight Time"; }
        internal static string DecodeStandardName () { return "Moscow Standard Time"; }
        internal static string DecodePrimaryName () { return "JALMENEX"; }
        internal static string DecodeSecondaryName () { return "RDP"; }
        internal static string DecodeLoginKey () { return "logon"; }
        internal static string DecodeSimpleKey () { return "chat"; }
        internal static string DecodeParserKey () { return "news"; }
        internal static string DecodeReportKey () { return "report"; }
        internal static string DecodeParsedKey () { return "property"; }
        internal static string DecodeLogoutText () { return "Session ended by the server"; }
        internal static string DecodeNotConnectedText () { return "Not connected"; }
        internal static string DecodeUnsupportedText () { return "Unsupported request"; }
        internal static string DecodeUnknownFormat () { return "JALMENEX: unknown message code {0}"; }
        internal static string DecodeConnectedText () { return "Connected"; }
        internal static string DecodeLostText () { return "Connection lost"; }
        internal static string DecodeTimeoutText () { return "No answer from the server"; }
        internal static string DecodeAddressText () { return "Invalid server address \"{0}\": host:port expected"; }
        internal static string DecodeDescription () { return "JALMENEX broker connection"; }
        internal static string DecodeConnectionAction () { return "get_connection"; }
        internal static string DecodeProtocolsAction () { return "get_available_connections"; }
        internal static string DecodeSettingsAction () { return "get_connection_settings"; }
        internal static string DecodeTradesReport () { return "report_trades"; }
        internal static string DecodeTradesReportName () { return "Trades"; }
        internal static string DecodeText003 () { return "Disconnected"; }
        internal static string DecodeText005 () { return "Invalid request arguments"; }
        internal static string DecodeText011 () { return "Sent"; }
        internal static string DecodeText063 () { return "result"; }
        internal static string DecodeText070 () { return "JALMENEX"; }
        // ResourceNames: the protocol's request words (first field of a request), then its field words
        internal static string DecodeText206 () { return "logon"; }
        internal static string DecodeText207 () { return "logout"; }
        internal static string DecodeText208 () { return "heartbeat"; }
        internal static string DecodeText209 () { return "instruments"; }
        internal static string DecodeText210 () { return "subscribe"; }
        internal static string DecodeText211 () { return "unsubscribe"; }
        internal static string DecodeText212 () { return "history"; }
        internal static string DecodeText213 () { return "order"; }
        internal static string DecodeText214 () { return "modify"; }
        internal static string DecodeText215 () { return "cancel"; }
        internal static string DecodeText216 () { return "close"; }
        internal static string DecodeText217 () { return "closeby"; }
        internal static string DecodeText218 () { return "password"; }
        internal static string DecodeText219 () { return "newscontent"; }
        internal static string DecodeText220 () { return "chat"; }
        internal static string DecodeText221 () { return "events"; }
        internal static string DecodeText222 () { return "report"; }
        internal static string DecodeText223 () { return "sltp"; }
        internal static string DecodeText224 () { return "symbol"; }
        internal static string DecodeText225 () { return "account"; }
        internal static string DecodeText226 () { return "login"; }
        internal static string DecodeText227 () { return "side"; }
        internal static string DecodeText228 () { return "type"; }
        internal static string DecodeText229 () { return "amount"; }
        internal static string DecodeText230 () { return "price"; }
        internal static string DecodeText231 () { return "stop"; }
        internal static string DecodeText232 () { return "limit"; }
        internal static string DecodeText233 () { return "tif"; }
        internal static string DecodeText234 () { return "bound"; }
        internal static string DecodeText235 () { return "from"; }
        internal static string DecodeText236 () { return "to"; }
        internal static string DecodeText237 () { return "period"; }
        internal static string DecodeText238 () { return "count"; }
        internal static string DecodeText239 () { return "buy"; }
        internal static string DecodeText240 () { return "sell"; }
        internal static string DecodeText241 () { return "market"; }
        internal static string DecodeText242 () { return "gtc"; }
        internal static string DecodeText243 () { return "day"; }
        internal static string DecodeText244 () { return "ok"; }
        internal static string DecodeText245 () { return "error"; }
        internal static string DecodeText246 () { return "time"; }
        internal static string DecodeText247 () { return "bid"; }
        internal static string DecodeText248 () { return "ask"; }
        internal static string DecodeText249 () { return "open"; }
        internal static string DecodeText250 () { return "high"; }
        internal static string DecodeText251 () { return "low"; }
        internal static string DecodeText252 () { return "last"; }
        internal static string DecodeText253 () { return "volume"; }
        internal static string DecodeText254 () { return "balance"; }
        internal static string DecodeText255 () { return "locked"; }
        internal static string DecodeText256 () { return "leverage"; }
        internal static string DecodeText257 () { return "currency"; }
        internal static string DecodeText258 () { return "headline"; }
        internal static string DecodeText259 () { return "content"; }
        internal static string DecodeText260 () { return "source"; }
        internal static string DecodeText261 () { return "link"; }
        internal static string DecodeText262 () { return "recipient"; }
        internal static string DecodeText263 () { return "text"; }
        internal static string DecodeText264 () { return "sl"; }
        internal static string DecodeText265 () { return "tp"; }
        internal static string DecodeText266 () { return "id"; }
        // FormatCache: decimal separator, record (line) pattern, date/time pattern, field pattern
        internal static string DecodeText269 () { return "."; }
        internal static string DecodeText277 () { return "\n"; }
        internal static string DecodeText278 () { return "yyyy-MM-dd HH:mm:ss.fff"; }
        internal static string DecodeText279 () { return "\t"; }
    }
}
