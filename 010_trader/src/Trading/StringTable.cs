namespace Trading
{
	using System.Collections.Generic;

	/// <summary>
	/// The plug-in's string table. Its encrypted text was lost; the ids (action, panel, column and
	/// resource ids) and the English labels the plug-in answers through GetString are given here as literals.
	/// </summary>
	internal static class StringTable
	{
		internal static string GetText001() { return "Trading.QuoteBoard"; }
		internal static string GetText002() { return "menu.panelExport.snapshot"; }
		internal static string GetText003() { return "menu.panelExport.snapshotByMail"; }
		internal static string GetText004() { return "Trading.ViewSettings"; }
		internal static string GetText005() { return "Trading.CellNewOrder"; }
		internal static string GetText006() { return "Trading.Remove"; }
		internal static string GetText009() { return "trade"; }
		internal static string GetText010() { return "Trading.AddInstrument"; }
		internal static string GetText011() { return "Trading.OpenPositions"; }
		internal static string GetText012() { return "Trading.Col.ClosePosition"; }
		internal static string GetText013() { return "Trading.Col.PositionSL"; }
		internal static string GetText014() { return "Trading.SetStopLoss"; }
		internal static string GetText015() { return "Trading.Col.PositionTP"; }
		internal static string GetText016() { return "Trading.SetTakeProfit"; }
		internal static string GetText017() { return "close_position"; }
		internal static string GetText018() { return "Trading.RemoveStopLoss"; }
		internal static string GetText019() { return "Trading.RemoveTakeProfit"; }
		internal static string GetText020() { return "Trading.TrailingStop"; }
		internal static string GetText021() { return "Trading.CloseByInstrument"; }
		internal static string GetText022() { return "Trading.CloseByAccount"; }
		internal static string GetText023() { return "Trading.PositionDetails"; }
		internal static string GetText024() { return "Trading.CloseMutual"; }
		internal static string GetText025() { return " ("; }
		internal static string GetText026() { return ")"; }
		internal static string GetText027() { return "Trading.CloseSelected"; }
		internal static string GetText028() { return "Trading.CloseAll"; }
		internal static string GetText031() { return " "; }
		internal static string GetText032() { return "N"; }
		internal static string GetText033() { return "."; }
		internal static string GetText034() { return "Trading.Col.BalanceInstrument"; }
		internal static string GetText035() { return "Trading.Col.Bought"; }
		internal static string GetText036() { return "Trading.Total"; }
		internal static string GetText037() { return "Trading.Col.AvgBuyPrice"; }
		internal static string GetText038() { return "Trading.Col.Sold"; }
		internal static string GetText039() { return "Trading.Col.AvgSellPrice"; }
		internal static string GetText040() { return "Trading.Col.NetAmount"; }
		internal static string GetText041() { return "Trading.Col.ExposureUsd"; }
		internal static string GetText042() { return "Trading.Col.BalancePL"; }
		internal static string GetText043() { return "Trading.Col.NetExposure"; }
		internal static string GetText044() { return "Trading.Group.Instrument"; }
		internal static string GetText052() { return "Trading.Col.CancelOrder"; }
		internal static string GetText056() { return "cancel_order"; }
		internal static string GetText057() { return "Trading.Group.OrderInstrument"; }
		internal static string GetText058() { return "Trading.Group.ParentOrder"; }
		internal static string GetText059() { return "Trading.Group.OrderSide"; }
		internal static string GetText060() { return "Trading.Group.OrderType"; }
		internal static string GetText061() { return "Trading.Group.OrderTime"; }
		internal static string GetText062() { return "Trading.Group.OrderDate"; }
		internal static string GetText063() { return "Trading.Group.OrderCurrentPrice"; }
		internal static string GetText064() { return "Trading.Group.OrderAccount"; }
		internal static string GetText065() { return "Trading.Group.OrderSL"; }
		internal static string GetText066() { return "Trading.Group.OrderStatus"; }
		internal static string GetText067() { return "Trading.AccountSummary"; }
		internal static string GetText068() { return "panel.screenshot"; }
		internal static string GetText069() { return "Trading.Col.Field"; }
		internal static string GetText070() { return "Trading.Col.Value"; }
		internal static string GetText083() { return "Trading.ExpiryDialog"; }
		internal static string GetText084() { return " ["; }
		internal static string GetText085() { return "]"; }
		internal static string GetText086() { return "Trading.ValidTill"; }
		internal static string GetText087() { return "Trading.ExpirationDate"; }
		internal static string GetText088() { return "Trading.Ok"; }
		internal static string GetText089() { return "Trading.Cancel"; }
		internal static string GetText090() { return "Trading.Icon.Expiry"; }
		internal static string GetText091() { return "Trading.Col.PosAccount"; }
		internal static string GetText092() { return "Trading.Col.PosNumber"; }
		internal static string GetText093() { return "Trading.Col.PosInstrument"; }
		internal static string GetText094() { return "Trading.Col.PosAmount"; }
		internal static string GetText095() { return "Trading.Col.PosOpenPrice"; }
		internal static string GetText096() { return "Trading.Col.PosSide"; }
		internal static string GetText097() { return "Trading.Col.PosOpenTime"; }
		internal static string GetText098() { return "Trading.Col.PosOpenDate"; }
		internal static string GetText099() { return "Trading.Col.PosBaseAmount"; }
		internal static string GetText100() { return "Trading.Col.PosQuoteAmount"; }
		internal static string GetText101() { return "Trading.Col.PosCurrentPrice"; }
		internal static string GetText102() { return "Trading.Col.PosPLPips"; }
		internal static string GetText103() { return "Trading.Col.PosPLQuote"; }
		internal static string GetText104() { return "Trading.Col.PosPL"; }
		internal static string GetText105() { return "Trading.Col.PosSwaps"; }
		internal static string GetText106() { return "Trading.Group.PosSide"; }
		internal static string GetText107() { return "Trading.Group.PosOpenTime"; }
		internal static string GetText108() { return "Trading.Group.PosOpenDate"; }
		internal static string GetText109() { return "Trading.Group.PosBaseAmount"; }
		internal static string GetText110() { return "Trading.Group.PosQuoteAmount"; }
		internal static string GetText111() { return "Trading.Group.PosAccount"; }
		internal static string GetText112() { return "Trading.Group.PosCurrentPrice"; }
		internal static string GetText120() { return "Trading.WebBrowser"; }
		internal static string GetText121() { return "Trading.BrowserHome"; }
		internal static string GetText122() { return "webBrowser"; }
		internal static string GetText123() { return "Yes"; }
		internal static string GetText124() { return "No"; }
		internal static string GetText125() { return "Trading.Col.Currency"; }
		internal static string GetText126() { return "Trading.Col.ExpAmount"; }
		internal static string GetText127() { return "Trading.Informer"; }
		internal static string GetText128() { return "open_chart"; }
		internal static string GetText136() { return "Trading.InformerNewOrder"; }
		internal static string GetText137() { return "Trading.InformerAddRow"; }
		internal static string GetText146() { return "Trading.NewsRemove"; }
		internal static string GetText149() { return "Trading.News"; }
		internal static string GetText160() { return "Trading.NewsRead"; }
		internal static string GetText161() { return "Trading.EventsRequest"; }
		internal static string GetText163() { return "open_quote_history"; }
		internal static string GetText165() { return "Trading.Chat"; }
		internal static string GetText166() { return "Trading.OrderEntry"; }
		internal static string GetText167() { return "Trading.Col.OrderSL"; }
		internal static string GetText168() { return "Trading.Col.OrderTP"; }
		internal static string GetText175() { return "Trading.Orders"; }
		internal static string GetText191() { return "Trading.AccountGroup"; }
		internal static string GetText192() { return "Trading.InstrumentGroup"; }
		internal static string GetText193() { return "Trading.AccountLabel"; }
		internal static string GetText194() { return "Trading.SymbolLabel"; }
		internal static string GetText196() { return "Trading.Ticket"; }
		internal static string GetText197() { return "Trading.Report."; }
		internal static string GetText198() { return "Trading.Ticket.Print"; }
		internal static string GetText199() { return "Trading.Ticket.Save"; }
		internal static string GetText200() { return "Trading.Ticket.Copy"; }
		internal static string GetText213() { return "auto_netting"; }
		internal static string GetText214() { return "Trading.Netting"; }
		internal static string GetText215() { return "Trading.NettingDescription"; }
		internal static string GetText216() { return "Trading.WarnAutoNetting"; }
		internal static string GetText217() { return "Trading.AutoNetting"; }
		internal static string GetText218() { return "Trading.Ok"; }
		internal static string GetText219() { return "Trading.Cancel"; }
		internal static string GetText220() { return "Trading.Icon.Netting"; }
		internal static string GetText221() { return "Trading.Image.Netting"; }
		internal static string GetText222() { return "Trading.NewsSearch"; }
		internal static string GetText223() { return "Trading.SearchText"; }
		internal static string GetText224() { return "Trading.FromDate"; }
		internal static string GetText225() { return "Trading.FromTime"; }
		internal static string GetText226() { return "Trading.SearchBy"; }
		internal static string GetText227() { return "Trading.SearchByText"; }
		internal static string GetText228() { return "Trading.SearchByPeriod"; }
		internal static string GetText240() { return "{0} ({1})"; }
		internal static string GetText241() { return "General ({0})"; }
		internal static string GetText243() { return "Trading.Col.EvAccount"; }
		internal static string GetText244() { return "Trading.Col.EvNumber"; }
		internal static string GetText245() { return "Trading.Col.EvInstrument"; }
		internal static string GetText246() { return "Trading.Col.EvAmount"; }
		internal static string GetText247() { return "Trading.Col.EvUnits"; }
		internal static string GetText248() { return "Trading.Col.EvName"; }
		internal static string GetText249() { return "Trading.Col.EvTime"; }
		internal static string GetText250() { return "Trading.Col.EvDate"; }
		internal static string GetText251() { return "Trading.Col.EvDetails"; }
		internal static string GetText252() { return "Trading.Group.EvAccount"; }
		internal static string GetText253() { return "Trading.Group.EvInstrument"; }
		internal static string GetText254() { return "Trading.Group.EvNumber"; }
		internal static string GetText255() { return "Trading.Group.EvName"; }
		internal static string GetText256() { return "Trading.Group.EvDate"; }
		internal static string GetText257() { return "Trading.Send"; }
		internal static string GetText258() { return "Trading.Clear"; }
		internal static string GetText273() { return "Trading.OrderEntryTitle"; }
		internal static string GetText274() { return "Trading.OrderTypeLabel"; }
		internal static string GetText275() { return "Trading.TifLabel"; }
		internal static string GetText276() { return "Trading.PriceLabel"; }
		internal static string GetText277() { return "Trading.QuantityLabel"; }
		internal static string GetText278() { return "Sell"; }
		internal static string GetText279() { return "Buy"; }
		internal static string GetText300() { return "{0:HH:mm:ss}"; }
		internal static string GetText301() { return "Trading.Col.Instrument"; }
		internal static string GetText302() { return "Trading.Col.Bid"; }
		internal static string GetText303() { return "Trading.Col.Ask"; }
		internal static string GetText304() { return "Trading.Col.Time"; }
		internal static string GetText305() { return "Trading.Events"; }
		internal static string GetText306() { return "Trading.Col.Open"; }
		internal static string GetText307() { return "Trading.Col.Close"; }
		internal static string GetText308() { return "Trading.Col.High"; }
		internal static string GetText309() { return "Trading.Col.Low"; }
		internal static string GetText310() { return "Trading.Col.Volume"; }
		internal static string GetText311() { return "Trading.Col.Account"; }
		internal static string GetText312() { return "Trading.Col.Balance"; }
		internal static string GetText313() { return "Trading.Col.UsedMargin"; }
		internal static string GetText314() { return "Trading.Col.FreeMargin"; }
		internal static string GetText315() { return "Trading.Col.MarginCall"; }
		internal static string GetText316() { return "Trading.Col.Leverage"; }
		internal static string GetText317() { return "Trading.Col.AccountPL"; }
		internal static string GetText318() { return "Trading.Col.FreeMarginPct"; }
		internal static string GetText319() { return "Trading.Balances"; }
		internal static string GetText324() { return "Trading.InstrumentLookup"; }
		internal static string GetText325() { return "Trading.QuoteHistory"; }
		internal static string GetText326() { return "Trading.Exposition"; }
		internal static string GetText329() { return "Trading.SymbolListOnly"; }
		internal static string GetText330() { return "<instrument>"; }
		internal static string GetText331() { return "Sell"; }
		internal static string GetText332() { return "Buy"; }
		internal static string GetText333() { return "Trading.Image.Positions"; }
		internal static string GetText335() { return "{0:dd.MM.yyyy HH:mm}"; }
		internal static string GetText336() { return "Trading.OrderForm"; }
		internal static string GetText337() { return "Trading.Modify"; }
		internal static string GetText338() { return "Trading.OrderNumber"; }
		internal static string GetText339() { return ":"; }
		internal static string GetText340() { return "Trading.Account"; }
		internal static string GetText341() { return "Trading.Instrument"; }
		internal static string GetText342() { return "Trading.Side"; }
		internal static string GetText343() { return "Trading.OrderType"; }
		internal static string GetText344() { return "Trading.Amount"; }
		internal static string GetText345() { return "Trading.Price"; }
		internal static string GetText346() { return "Trading.Tif"; }
		internal static string GetText347() { return "Trading.Expiration"; }
		internal static string GetText348() { return "Trading.Status"; }
		internal static string GetText349() { return "Trading.StopNote"; }
		internal static string GetText389() { return "Trading.Icon.Order"; }
		internal static string GetText390() { return ""; }
		internal static string GetText391() { return "Trading.Col.OrdAccount"; }
		internal static string GetText392() { return "Trading.Col.OrdNumber"; }
		internal static string GetText393() { return "Trading.Col.OrdInstrument"; }
		internal static string GetText394() { return "Trading.Col.OrdAmount"; }
		internal static string GetText395() { return "Trading.Col.OrdPrice"; }
		internal static string GetText396() { return "Trading.Col.OrdSide"; }
		internal static string GetText397() { return "Trading.Col.OrdType"; }
		internal static string GetText398() { return "Trading.Col.OrdTime"; }
		internal static string GetText399() { return "Trading.Col.OrdDate"; }
		internal static string GetText400() { return "Trading.Col.OrdCurrentPrice"; }
		internal static string GetText401() { return "Trading.Col.OrdTif"; }
		internal static string GetText402() { return "Trading.Col.OrdStatus"; }
		internal static string GetText403() { return "Trading.Col.TicketField"; }
		internal static string GetText404() { return "Trading.Col.TicketValue"; }
		internal static string GetText405() { return "Trading.OrderNumber"; }
		internal static string GetText406() { return "Trading.Instrument"; }
		internal static string GetText407() { return "Trading.Amount"; }
		internal static string GetText408() { return "Trading.Side"; }
		internal static string GetText409() { return "Trading.Price"; }
		internal static string GetText410() { return "Trading.Rate"; }
		internal static string GetText411() { return "Trading.Pips"; }
		internal static string GetText412() { return "Trading.Apply"; }
		internal static string GetText434() { return " ("; }
		internal static string GetText435() { return " units)"; }
		internal static string GetText436() { return "Trading.Icon.Stop"; }
		internal static string GetText437() { return "menu.panelView.showAll"; }
		internal static string GetText490() { return "Trading.Group.NewsDate"; }
		internal static string GetText491() { return "Trading.Group.NewsSource"; }
		internal static string GetText492() { return "Trading.Col.NewsDate"; }
		internal static string GetText493() { return "Trading.Col.NewsTime"; }
		internal static string GetText494() { return "Trading.Col.NewsCaption"; }
		internal static string GetText495() { return "Trading.Col.NewsText"; }
		internal static string GetText496() { return "Trading.Col.NewsSource"; }
		internal static string GetText497() { return "new_order"; }
		internal static string GetText511() { return "Trading.VendorSelect"; }
		internal static string GetText512() { return "Trading.VendorLabel"; }
		internal static string GetText513() { return "Trading.Select"; }
		internal static string GetText514() { return "Trading.Close"; }
		internal static string GetText515() { return "Trading.Icon.Vendor"; }
		internal static string GetText516() { return "Trading.ClosePositions"; }
		internal static string GetText517() { return "Trading.InstrumentLabel"; }
		internal static string GetText518() { return "Trading.PositionsLabel"; }
		internal static string GetText519() { return "Trading.TotalAmountLabel"; }
		internal static string GetText528() { return "Trading.Icon.ClosePositions"; }
		internal static string GetText529() { return "Trading.PositionLine"; }

		private static Dictionary<string, string> labels;

		/// <summary>
		/// Ids that have a label, with the label (plain English)
		/// </summary>
		internal static Dictionary<string, string> Labels
		{
			get
			{
				if (labels == null)
				{
					Dictionary<string, string> table = new Dictionary<string, string>();
					table[GetText001()] = "Quote board";
					table["trics"] = "Cell colors";
					table["trivs"] = "Cell view";
					table[GetText004()] = "Settings...";
					table[GetText005()] = "New order...";
					table[GetText006()] = "Remove";
					table[GetText009()] = "Trade";
					table[GetText010()] = "Add instrument";
					table[GetText011()] = "Open positions";
					table[GetText012()] = "Close";
					table[GetText013()] = "S/L";
					table[GetText014()] = "Set stop loss...";
					table[GetText015()] = "T/P";
					table[GetText016()] = "Set take profit...";
					table[GetText017()] = "Close position";
					table[GetText018()] = "Remove stop loss";
					table[GetText019()] = "Remove take profit";
					table[GetText020()] = "Trailing stop";
					table[GetText021()] = "Close all positions on instrument";
					table[GetText022()] = "Close all positions on account";
					table[GetText023()] = "Position details...";
					table[GetText024()] = "Close against the opposite position";
					table[GetText027()] = "Close selected positions";
					table[GetText028()] = "Close all positions";
					table[GetText034()] = "Instrument";
					table[GetText035()] = "Bought";
					table[GetText036()] = "Total: ";
					table[GetText037()] = "Avg. buy price";
					table[GetText038()] = "Sold";
					table[GetText039()] = "Avg. sell price";
					table[GetText040()] = "Net amount";
					table[GetText041()] = "Exposure, USD";
					table[GetText042()] = "P/L";
					table[GetText043()] = "Net exposure";
					table[GetText044()] = "Instrument";
					table[GetText052()] = "Cancel";
					table[GetText056()] = "Cancel order";
					table[GetText057()] = "Instrument";
					table[GetText058()] = "Parent order";
					table[GetText059()] = "Side";
					table[GetText060()] = "Type";
					table[GetText061()] = "Time";
					table[GetText062()] = "Date";
					table[GetText063()] = "Current price";
					table[GetText064()] = "Account";
					table[GetText065()] = "S/L";
					table[GetText066()] = "Status";
					table[GetText067()] = "Account summary";
					table["dvcs"] = "Colors";
					table["dvvs"] = "Fonts";
					table[GetText069()] = "Field";
					table[GetText070()] = "Value";
					table[GetText083()] = "Order expiration";
					table[GetText086()] = "Valid till:";
					table[GetText087()] = "Expiration date:";
					table[GetText088()] = "OK";
					table[GetText089()] = "Cancel";
					table[GetText091()] = "Account";
					table[GetText092()] = "Position";
					table[GetText093()] = "Instrument";
					table[GetText094()] = "Amount";
					table[GetText095()] = "Open price";
					table[GetText096()] = "Side";
					table[GetText097()] = "Open time";
					table[GetText098()] = "Open date";
					table[GetText099()] = "Base ccy amount";
					table[GetText100()] = "Quote ccy amount";
					table[GetText101()] = "Current price";
					table[GetText102()] = "P/L, pips";
					table[GetText103()] = "P/L, quote ccy";
					table[GetText104()] = "P/L";
					table[GetText105()] = "Swaps";
					table[GetText106()] = "Side";
					table[GetText107()] = "Open time";
					table[GetText108()] = "Open date";
					table[GetText109()] = "Base ccy amount";
					table[GetText110()] = "Quote ccy amount";
					table[GetText111()] = "Account";
					table[GetText112()] = "Current price";
					table[GetText120()] = "Web browser";
					table[GetText121()] = "Home page";
					table[GetText125()] = "Currency";
					table[GetText126()] = "Amount";
					table[GetText127()] = "Informer";
					table[GetText128()] = "Open chart";
					table[GetText136()] = "New order...";
					table[GetText137()] = "Add instrument";
					table[GetText146()] = "Remove from list";
					table[GetText149()] = "News";
					table[GetText160()] = "Read";
					table[GetText161()] = "Request today's events";
					table[GetText163()] = "Quote history";
					table[GetText165()] = "Chat";
					table[GetText166()] = "Order entry";
					table[GetText167()] = "S/L";
					table[GetText168()] = "T/P";
					table[GetText175()] = "Orders";
					table[GetText191()] = "Account";
					table[GetText192()] = "Instrument";
					table[GetText193()] = "Account:";
					table[GetText194()] = "Symbol:";
					table[GetText196()] = "Ticket";
					table[GetText198()] = "Print";
					table[GetText199()] = "Save to file";
					table[GetText200()] = "Copy to clipboard";
					table[GetText214()] = "Netting settings";
					table[GetText215()] = "With auto-netting, a new position on an instrument first closes the opposite positions of the same account.";
					table[GetText216()] = "Warn before auto-netting";
					table[GetText217()] = "Auto-netting";
					table[GetText218()] = "OK";
					table[GetText219()] = "Cancel";
					table[GetText222()] = "Search news";
					table[GetText223()] = "Search text:";
					table[GetText224()] = "From date:";
					table[GetText225()] = "From time:";
					table[GetText226()] = "Search by";
					table[GetText227()] = "Text";
					table[GetText228()] = "Period";
					table[GetText243()] = "Account";
					table[GetText244()] = "Event #";
					table[GetText245()] = "Instrument";
					table[GetText246()] = "Amount";
					table[GetText247()] = "Units";
					table[GetText248()] = "Event";
					table[GetText249()] = "Time";
					table[GetText250()] = "Date";
					table[GetText251()] = "Details";
					table[GetText252()] = "Account";
					table[GetText253()] = "Instrument";
					table[GetText254()] = "Event #";
					table[GetText255()] = "Event";
					table[GetText256()] = "Date";
					table[GetText257()] = "Send";
					table[GetText258()] = "Clear";
					table[GetText273()] = "Order entry";
					table[GetText274()] = "Type:";
					table[GetText275()] = "Validity:";
					table[GetText276()] = "Price:";
					table[GetText277()] = "Quantity:";
					table[GetText301()] = "Instrument";
					table[GetText302()] = "Bid";
					table[GetText303()] = "Ask";
					table[GetText304()] = "Time";
					table[GetText305()] = "Event history";
					table[GetText306()] = "Open";
					table[GetText307()] = "Close";
					table[GetText308()] = "High";
					table[GetText309()] = "Low";
					table[GetText310()] = "Volume";
					table[GetText311()] = "Account";
					table[GetText312()] = "Balance";
					table[GetText313()] = "Used margin";
					table[GetText314()] = "Free margin";
					table[GetText315()] = "Margin call level, %";
					table[GetText316()] = "Leverage";
					table[GetText317()] = "P/L";
					table[GetText318()] = "Free margin, %";
					table[GetText319()] = "Balances";
					table[GetText324()] = "Instrument lookup";
					table[GetText325()] = "Quote history";
					table["qpps"] = "Quote history";
					table["qpps001"] = "Instrument";
					table["qpps003"] = "Parameters";
					table["qpps004"] = "Number of bars";
					table[GetText326()] = "Exposition";
					table[GetText336()] = "Order";
					table[GetText337()] = "Modify";
					table[GetText338()] = "Order #";
					table[GetText340()] = "Account";
					table[GetText341()] = "Instrument";
					table[GetText342()] = "Side";
					table[GetText343()] = "Type";
					table[GetText344()] = "Amount";
					table[GetText345()] = "Price";
					table[GetText346()] = "Validity";
					table[GetText347()] = "Expiration";
					table[GetText348()] = "Status";
					table[GetText349()] = "Set the rate, or the distance in pips from the order price.";
					table[GetText391()] = "Account";
					table[GetText392()] = "Order";
					table[GetText393()] = "Instrument";
					table[GetText394()] = "Amount";
					table[GetText395()] = "Price";
					table[GetText396()] = "Side";
					table[GetText397()] = "Type";
					table[GetText398()] = "Time";
					table[GetText399()] = "Date";
					table[GetText400()] = "Current price";
					table[GetText401()] = "Validity";
					table[GetText402()] = "Status";
					table[GetText403()] = "Field";
					table[GetText404()] = "Value";
					table[GetText405()] = "Order #";
					table[GetText406()] = "Instrument";
					table[GetText407()] = "Amount";
					table[GetText408()] = "Side";
					table[GetText409()] = "Price";
					table[GetText410()] = "Rate";
					table[GetText411()] = "Pips";
					table[GetText412()] = "Apply";
					table[GetText490()] = "Date";
					table[GetText491()] = "Source";
					table[GetText492()] = "Date";
					table[GetText493()] = "Time";
					table[GetText494()] = "Headline";
					table[GetText495()] = "Text";
					table[GetText496()] = "Source";
					table[GetText497()] = "New order";
					table[GetText511()] = "Select vendor";
					table[GetText512()] = "Vendor:";
					table[GetText513()] = "Select";
					table[GetText514()] = "Close";
					table[GetText516()] = "Close positions";
					table[GetText517()] = "Instrument:";
					table[GetText518()] = "Positions:";
					table[GetText519()] = "Total amount:";
					table[GetText529()] = "{0} #{1} {2} {3}";
					labels = table;
				}
				return labels;
			}
		}
	}
}
