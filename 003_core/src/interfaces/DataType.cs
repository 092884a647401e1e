namespace interfaces
{
	/// <summary>
	/// The kind of data a series source gives; (int) of a kind is the index of its main series.
	/// Names used by the different parts stand for the same kinds.
	/// </summary>
	public enum DataType
	{
		NONE = -1,
		/// <summary>A calculated series (indicator): its value is series 0.</summary>
		Data = 0,
		Close = Data,
		LAST_ONLY = Data,
		/// <summary>Bars: open (0), close (1), high (2), low (3), turning point, turn, current price; the close is series 1.</summary>
		OHLC = 1,
		Candle = OHLC,
		BarsHLC = OHLC,
		Open = OHLC,
		TimeBased = OHLC,
		Intraday = OHLC,
		Time = OHLC,
		/// <summary>Ticks: bid (0), ask (1), median (2); the median is series 2.</summary>
		Tic = 2,
		Tick = Tic,
		Ticks = Tic,
		/// <summary>A drawing object on a chart.</summary>
		Actor = 3,
		/// <summary>An alert series.</summary>
		Alerts = 4,
		Other = Alerts
	}
}
