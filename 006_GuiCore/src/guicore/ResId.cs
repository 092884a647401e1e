namespace guicore
{
	/// <summary>
	/// Ids of the strings and resources GuiCore asks the plug-ins for
	/// </summary>
	public static class ResId
	{
		/// <summary>Action (and label) id of the "New order" item of a panel's New menu and its hotkey (NewOrderArgs)</summary>
		public const string NewOrder = "new_order";
		/// <summary>Action (and label) id of the "Chart" item of a panel's New menu (OpenChartArgs)</summary>
		public const string OpenChart = "open_chart";
		/// <summary>Action (and label) id of the "Quote history" item of a panel's New menu (OpenQuoteHistoryArgs)</summary>
		public const string OpenQuoteHistory = "open_quote_history";
		/// <summary>Action the alerts send to show a text in the main window's status bar (SelectedObjectArgs(text))</summary>
		public const string StatusText = "status_text";
		public const string amountLots = "amountLots";
		public const string ctrlEnbter_InstrumentCombobox = "ctrlEnbter_InstrumentCombobox";
		public const string err_AccountNotFound = "err_AccountNotFound";
		public const string err_AuthFailError = "err_AuthFailError";
		public const string err_Error = "err_Error";
		public const string err_InstrumentNotFound = "err_InstrumentNotFound";
		public const string err_InvalidAction = "err_InvalidAction";
		public const string err_NoQuote = "err_NoQuote";
		public const string err_NotAuthorizedError = "err_NotAuthorizedError";
		public const string err_PriceNoChange = "err_PriceNoChange";
		public const string im_Accumulation_Distribution = "im_Accumulation_Distribution";
		public const string im_Custom = "im_Custom";
		public const string im_Customization = "im_Customization";
		public const string im_Hour = "im_Hour";
		public const string im_HourShort = "im_HourShort";
		public const string im_Minute = "im_Minute";
		public const string im_MinutesShort = "im_MinutesShort";
		public const string im_Oscillator = "im_Oscillator";
		public const string im_Other = "im_Other";
		public const string im_Overbought_Oversold = "im_Overbought_Oversold";
		public const string im_SecondsShort = "im_SecondsShort";
		public const string im_Ticks = "im_Ticks";
		public const string im_TicksShort = "im_TicksShort";
		public const string im_Trend = "im_Trend";
		public const string im_Volatility = "im_Volatility";
		public const string im_Volume = "im_Volume";
		public const string operationbuy = "operationbuy";
		public const string operationbuytostopprice = "operationbuytostopprice";
		public const string operationsell = "operationsell";
		public const string operationselltostopprice = "operationselltostopprice";
		public const string trailingOffsetPips = "trailingOffsetPips";
		public const string trailingOffsetUser = "trailingOffsetUser";
	}
}
