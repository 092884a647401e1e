using core.connection;

namespace core.data
{
	/// <summary>
	/// Names of the server properties (PropertyMessage.Name) and values the data cache compares with.
	/// A provider sends these names.
	/// </summary>
	public static class Defines
	{
		public const string EMPTY_ORDER_ID = "-1";

		public static readonly string OnlineState = CONNECTED_STATE.CONNECTED;
		public static readonly string OfflineState = CONNECTED_STATE.DISCONNECTED;

		public const string PROPERTY_SERVER_INIT_DONE = "ServerInitDone";
		public const string PROPERTY_MESSAGE_OF_THE_DAY = "MessageOfTheDay";
		public const string PROPERTY_USER_DISPLAY_NAME = "UserDisplayName";
		public const string PROPERTY_PIN = "Pin";
		public const string PROPERTY_NEWS_COLOR = "NewsColor";
		public const string PROPERTY_SERVER_URL = "ServerUrl";
		public const string PROPERTY_GMT_OFFSET = "GmtOffset";
		public const string PROPERTY_SERVER_DATE = "ServerDate";
		public const string PROPERTY_SERVER_DATE_FORMAT = "ServerDateFormat";
		public const string PROPERTY_PROGRAM_UPDATE_URL = "ProgramUpdateUrl";
		public const string PROPERTY_HELP_URL = "HelpUrl";
		public const string PROPERTY_WHAT_IS_NEWS_URL = "WhatIsNewsUrl";
		public const string PROPERTY_WHAT_IS_ANNOUNCEMENT_URL = "WhatIsAnnouncementUrl";
		public const string PROPERTY_TIMEZONE_NAME = "TimeZoneName";
		public const string PROPERTY_READ_ONLY = "ReadOnly";

		public const string ADD_EXPOSITION_FORMAT = "ExpositionFormat";
		public const string ADD_EXPOSITION_DIVIDER = ":";
		public const string ADD_EXPOSITION_DEFAULT_DIVIDER = "1";
		public const string EXPOSITION_PERSENTAGE = "Percentage";
		public const string EXPOSITION_POINTS = "Points";
		public const string EXPOSITION_AMOUNT = "Amount";

		public const string SERVER_FILE_PROPERTY = "File.";
	}

	/// <summary>
	/// Side of an order or position (the BuySell field).
	/// </summary>
	public enum OrderSide
	{
		Buy = 10000,
		Sell = 10001
	}

	/// <summary>
	/// Action ids the data cache sends over the plug-in bus.
	/// </summary>
	public static class Actions
	{
		/// <summary>Close the positions of a ClosePositionListArgs (answered by the trading plug-in).</summary>
		public const string CLOSEPOSITION_ACTION = "close_position";
	}
}
