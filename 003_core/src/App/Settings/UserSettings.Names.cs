namespace App.Settings {
	/// <summary>
	/// The report sound settings by name: sound on/off, the sound files of the program events
	/// and the sound file of each report kind (ReportSoundType).
	/// </summary>
	internal partial class UserSettings {
		public bool settings_soundOn { get { return soundOn; } set { soundOn = value; } }
		public string settings_newOrderSoundFile { get { return newOrderSoundFile; } set { newOrderSoundFile = value; } }
		public string settings_startSoundFile { get { return startSoundFile; } set { startSoundFile = value; } }
		public string settings_newMsgSoundFile { get { return newMsgSoundFile; } set { newMsgSoundFile = value; } }
		public string settings_disconnectSoundFile { get { return disconnectSoundFile; } set { disconnectSoundFile = value; } }
		public string settings_connectSoundFile { get { return connectSoundFile; } set { connectSoundFile = value; } }
		public string settings_POS_OPEN_MARKET_BUY { get { return posOpenMarketBuy; } set { posOpenMarketBuy = value; } }
		public string settings_POS_OPEN_STOP_BUY { get { return posOpenStopBuy; } set { posOpenStopBuy = value; } }
		public string settings_POS_OPEN_LIMIT_BUY { get { return posOpenLimitBuy; } set { posOpenLimitBuy = value; } }
		public string settings_POS_MUTUAL_OPEN_BUY { get { return posMutualOpenBuy; } set { posMutualOpenBuy = value; } }
		public string settings_POS_MUTUAL_CLOSE_BUY { get { return posMutualCloseBuy; } set { posMutualCloseBuy = value; } }
		public string settings_POS_CLOSE_LIMIT_BUY { get { return posCloseLimitBuy; } set { posCloseLimitBuy = value; } }
		public string settings_POS_CLOSE_MARKET_BUY { get { return posCloseMarketBuy; } set { posCloseMarketBuy = value; } }
		public string settings_POS_CLOSE_STOP_BUY { get { return posCloseStopBuy; } set { posCloseStopBuy = value; } }
		public string settings_CREATE_CLOSE_ORDER_STOP_BUY { get { return createCloseOrderStopBuy; } set { createCloseOrderStopBuy = value; } }
		public string settings_CREATE_CLOSE_ORDER_LIMIT_BUY { get { return createCloseOrderLimitBuy; } set { createCloseOrderLimitBuy = value; } }
		public string settings_CREATE_OPEN_ORDER_STOP_BUY { get { return createOpenOrderStopBuy; } set { createOpenOrderStopBuy = value; } }
		public string settings_CREATE_OPEN_ORDER_LIMIT_BUY { get { return createOpenOrderLimitBuy; } set { createOpenOrderLimitBuy = value; } }
		public string settings_MODIFY_OPEN_ORDER_STOP_BUY { get { return modifyOpenOrderStopBuy; } set { modifyOpenOrderStopBuy = value; } }
		public string settings_MODIFY_OPEN_ORDER_LIMIT_BUY { get { return modifyOpenOrderLimitBuy; } set { modifyOpenOrderLimitBuy = value; } }
		public string settings_MODIFY_CLOSE_ORDER_LIMIT_BUY { get { return modifyCloseOrderLimitBuy; } set { modifyCloseOrderLimitBuy = value; } }
		public string settings_MODIFY_CLOSE_ORDER_STOP_BUY { get { return modifyCloseOrderStopBuy; } set { modifyCloseOrderStopBuy = value; } }
		public string settings_REMOVE_CLOSE_ORDER_STOP_BUY { get { return removeCloseOrderStopBuy; } set { removeCloseOrderStopBuy = value; } }
		public string settings_REMOVE_CLOSE_ORDER_LIMIT_BUY { get { return removeCloseOrderLimitBuy; } set { removeCloseOrderLimitBuy = value; } }
		public string settings_REMOVE_OPEN_ORDER_STOP_BUY { get { return removeOpenOrderStopBuy; } set { removeOpenOrderStopBuy = value; } }
		public string settings_REMOVE_OPEN_ORDER_LIMIT_BUY { get { return removeOpenOrderLimitBuy; } set { removeOpenOrderLimitBuy = value; } }
		public string settings_MARGIN { get { return margin; } set { margin = value; } }
		public string settings_MARGIN_WARNING { get { return marginWarning; } set { marginWarning = value; } }
		public string settings_MARGIN_NOT_ENOUGHT { get { return marginNotEnought; } set { marginNotEnought = value; } }
		public string settings_POS_OPEN_LIMIT_SELL { get { return posOpenLimitSell; } set { posOpenLimitSell = value; } }
		public string settings_POS_OPEN_MARKET_SELL { get { return posOpenMarketSell; } set { posOpenMarketSell = value; } }
		public string settings_POS_OPEN_STOP_SELL { get { return posOpenStopSell; } set { posOpenStopSell = value; } }
		public string settings_POS_MUTUAL_OPEN_SELL { get { return posMutualOpenSell; } set { posMutualOpenSell = value; } }
		public string settings_POS_MUTUAL_CLOSE_SELL { get { return posMutualCloseSell; } set { posMutualCloseSell = value; } }
		public string settings_POS_CLOSE_LIMIT_SELL { get { return posCloseLimitSell; } set { posCloseLimitSell = value; } }
		public string settings_POS_CLOSE_MARKET_SELL { get { return posCloseMarketSell; } set { posCloseMarketSell = value; } }
		public string settings_POS_CLOSE_STOP_SELL { get { return posCloseStopSell; } set { posCloseStopSell = value; } }
		public string settings_CREATE_CLOSE_ORDER_STOP_SELL { get { return createCloseOrderStopSell; } set { createCloseOrderStopSell = value; } }
		public string settings_CREATE_CLOSE_ORDER_LIMIT_SELL { get { return createCloseOrderLimitSell; } set { createCloseOrderLimitSell = value; } }
		public string settings_CREATE_OPEN_ORDER_STOP_SELL { get { return createOpenOrderStopSell; } set { createOpenOrderStopSell = value; } }
		public string settings_CREATE_OPEN_ORDER_LIMIT_SELL { get { return createOpenOrderLimitSell; } set { createOpenOrderLimitSell = value; } }
		public string settings_MODIFY_OPEN_ORDER_STOP_SELL { get { return modifyOpenOrderStopSell; } set { modifyOpenOrderStopSell = value; } }
		public string settings_MODIFY_OPEN_ORDER_LIMIT_SELL { get { return modifyOpenOrderLimitSell; } set { modifyOpenOrderLimitSell = value; } }
		public string settings_MODIFY_CLOSE_ORDER_LIMIT_SELL { get { return modifyCloseOrderLimitSell; } set { modifyCloseOrderLimitSell = value; } }
		public string settings_MODIFY_CLOSE_ORDER_STOP_SELL { get { return modifyCloseOrderStopSell; } set { modifyCloseOrderStopSell = value; } }
		public string settings_REMOVE_CLOSE_ORDER_STOP_SELL { get { return removeCloseOrderStopSell; } set { removeCloseOrderStopSell = value; } }
		public string settings_REMOVE_CLOSE_ORDER_LIMIT_SELL { get { return removeCloseOrderLimitSell; } set { removeCloseOrderLimitSell = value; } }
		public string settings_REMOVE_OPEN_ORDER_STOP_SELL { get { return removeOpenOrderStopSell; } set { removeOpenOrderStopSell = value; } }
		public string settings_REMOVE_OPEN_ORDER_LIMIT_SELL { get { return removeOpenOrderLimitSell; } set { removeOpenOrderLimitSell = value; } }
	}
}
