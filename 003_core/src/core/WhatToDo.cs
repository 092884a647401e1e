namespace core
{
	/// <summary>
	/// What a trailing stop moves: the stop loss, the take profit, or the stop to break even.
	/// </summary>
	public enum WhatToDo
	{
		DoStopLoss,
		DoTakeProfit,
		DoBreakEven
	}
}
