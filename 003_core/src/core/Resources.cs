namespace core
{
	/// <summary>
	/// Texts of the core resources (the resource file was lost).
	/// </summary>
	internal static class Resources
	{
		internal const string MoreMode = "More";
		internal const string LessMode = "Less";
		internal const string EqualMoreMode = "More or equal";
		internal const string EqualLessMode = "Less or equal";
		internal const string CrossUpMode = "Crosses up";
		internal const string CrossDownMode = "Crosses down";
		internal const string DiffMoreMode = "Difference more";
		internal const string DiffLessMode = "Difference less";
		internal const string DiffMode = "Difference";
		internal const string ErrInconsistencyInRoleType = "Unknown role type: {0}";
		internal const string SBroker = "Broker";
		internal const string SUser = "User";
		internal const string ErrWrongParameterValue = "Wrong parameter value: {0}";
		internal const string Java = "Java";
		internal const string NET = ".NET";
		internal const string Pocket = "Pocket";
		internal const string HTML = "HTML";
		internal const string Mobile = "Mobile";
		internal const string Unknow = "Unknown";
		internal const string Buy = "Buy";
		internal const string Sell = "Sell";
		internal const string Shortsale = "Short sale";
		internal const string ErrIncorrectBuySell = "Incorrect buy/sell value: {0}";
		internal const string Limit = "Limit";
		internal const string LimitOpen = "Limit open";
		internal const string LimitClose = "Limit close";
		internal const string Market = "Market";
		internal const string MarketOpen = "Market open";
		internal const string MarketClose = "Market close";
		internal const string StopLimit = "Stop limit";
		internal const string StopMarket = "Stop market";
		internal const string TrailingStop = "Trailing stop";
		internal const string Reserve = "Reserve";
		internal const string RsvDisc = "Rsv disc";
		internal const string DiscOrder = "Discretionary";
		internal const string Pegged = "Pegged";
		internal const string RsvPegged = "Rsv pegged";
		internal const string Vwap = "VWAP";
		internal const string TtoLimit = "TTO limit";
		internal const string LmtStopMktFull = "Limit, stop market";
		internal const string LimitTrail = "Limit trail";
		internal const string TtoMarket = "TTO market";
		internal const string MarketTrail = "Market trail";
		internal const string TtoStopLimit = "TTO stop limit";
		internal const string StopLimitTrail = "Stop limit trail";
		internal const string TtoStop = "TTO stop";
		internal const string StopTrail = "Stop trail";
		internal const string TtoReserve = "TTO reserve";
		internal const string Straddle = "Straddle";
		internal const string Strangle = "Strangle";
		internal const string OcoOrder = "OCO";
		internal const string Stop = "Stop";
		internal const string SLTPLimit = "Take profit";
		internal const string SLTPStop = "Stop loss";
		internal const string Manual = "Manual";
		internal const string LimitOpenFull = "Limit on open";
		internal const string Limit_CloseFull = "Limit on close";
		internal const string Market_OpenFull = "Market on open";
		internal const string Market_CloseFull = "Market on close";
		internal const string TrlStop = "Trailing stop";
		internal const string RsvDiscrFull = "Reserve discretionary";
		internal const string DiscOrderFull = "Discretionary order";
		internal const string RsvPeggedFull = "Reserve pegged";
		internal const string MktTrlFull = "Market trailing";
		internal const string StopLimitTrlFull = "Stop limit trailing";
		internal const string StopTrlFull = "Stop trailing";
		internal const string TtoReserveFull = "TTO reserve order";
		internal const string ValueDay = "Day";
		internal const string ReqDayPlus = "Day+";
		internal const string ValueDayNB = "Day (no break)";
		internal const string ValueArca = "GTX";
		internal const string ValueGTC = "GTC";
		internal const string ValueIOC = "IOC";
		internal const string StrSpreadNotFixed = "Not fixed";
		internal const string StrSpreadByBid = "By bid";
		internal const string StrSpreadByAsk = "By ask";
		internal const string StrSpreadBidAskDiv2 = "(Bid + Ask) / 2";
		internal const string SMeaningAll = "All";
	}
}
