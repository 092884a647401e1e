namespace interfaces
{
	/// <summary>
	/// The kind of data a series source gives. Names used by the different parts stand for the same kinds.
	/// </summary>
	public enum DataType
	{
		NONE = -1,
		/// <summary>A calculated series (indicator).</summary>
		Data = 0,
		Close = Data,
		LAST_ONLY = Data,
		/// <summary>Ticks: bid, ask, median.</summary>
		Tic = 1,
		Tick = Tic,
		Ticks = Tic,
		/// <summary>Bars: open, high, low, close (3 is the index of the close series).</summary>
		OHLC = 3,
		Candle = OHLC,
		BarsHLC = OHLC,
		Open = OHLC,
		TimeBased = OHLC,
		Intraday = OHLC,
		Time = OHLC,
		/// <summary>A drawing object on a chart.</summary>
		Actor = 2,
		/// <summary>An alert series.</summary>
		Alerts = 4,
		Other = Alerts
	}
}
