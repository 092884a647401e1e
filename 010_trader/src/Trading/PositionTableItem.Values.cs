using System;
using guicore.controls.element;
using guicore.dataview;
using core;
using core.data;
using core.utils;
using utils.resources;


namespace Trading
{
	//Position values
	//////////////////////////////////////////////////////////////
	internal partial class PositionItem
	{
		internal static ITableItemDescriptor Descriptor
		{
			get { return m_tableItemDescriptor; }
		}
		private DateTime LocalTime
		{
			get { return Helper.GetLocalTime(m_position.UTCDateTime, Helper.GetTimeZone(m_position.DataCache)); }
		}
		// 0: account
		private void GetAccount(object[] values, string[] fValues)
		{
			values[0] = m_position != null ? m_position.Account : null;
			fValues[0] = values[0] != null ? values[0].ToString() : "";
		}
		// 1: position number
		private void GetPositionNumber(object[] values, string[] fValues)
		{
			values[1] = m_position != null ? m_position.OrderNumber : "";
			fValues[1] = (string)values[1];
		}
		// 2: instrument
		private void GetInstrument(object[] values, string[] fValues)
		{
			values[2] = m_position != null ? m_position.Instrument : null;
			fValues[2] = values[2] != null ? values[2].ToString() : "";
		}
		// 3: amount, in lots or in units
		private void GetAmount(object[] values, string[] fValues)
		{
			double amount = 0;
			if (m_position != null)
				amount = SessionSettings.ShowLots ? m_position.Amount : m_position.UnitVolume;
			values[3] = amount;
			fValues[3] = m_position != null ? amount.ToString() : "";
		}
		// 4: open price
		private void GetPrice(object[] values, string[] fValues)
		{
			values[4] = m_position != null ? m_position.Price : 0.0;
			fValues[4] = m_position != null ? Instrument.FormatValue(m_position.Price, m_position.Instrument) : "";
		}
		// 5: side
		private void GetSide(object[] values, string[] fValues)
		{
			values[5] = m_position != null ? m_position.BuySell : 0;
			fValues[5] = m_position != null ? Const.BuySellString(m_position.BuySell) : "";
		}
		private string GetSide()
		{
			return GetFormattedValue(5);
		}
		// 6: open time
		private void GetOpenTime(object[] values, string[] fValues)
		{
			values[6] = m_position != null ? LocalTime : DateTime.MinValue;
			fValues[6] = m_position != null ? LocalTime.ToLongTimeString() : "";
		}
		private string GetOpenTime()
		{
			return GetFormattedValue(6);
		}
		// 7: open date
		private void GetOpenDate(object[] values, string[] fValues)
		{
			values[7] = m_position != null ? LocalTime.Date : DateTime.MinValue;
			fValues[7] = m_position != null ? LocalTime.ToShortDateString() : "";
		}
		private string GetOpenDate()
		{
			return GetFormattedValue(7);
		}
		// 8: amount in the base currency
		private void GetBaseAmount(object[] values, string[] fValues)
		{
			values[8] = m_position != null ? m_position.AmountExp1 : 0L;
			fValues[8] = m_position != null ? m_position.AmountExp1Str : "";
		}
		private string GetBaseAmount()
		{
			return GetFormattedValue(8);
		}
		// 9: amount in the quote currency
		private void GetQuoteAmount(object[] values, string[] fValues)
		{
			values[9] = m_position != null ? m_position.AmountExp2 : 0.0;
			fValues[9] = m_position != null ? m_position.AmountExp2Str : "";
		}
		private string GetQuoteAmount()
		{
			return GetFormattedValue(9);
		}
		// 10: current (closing) price
		private void GetPriceClose(object[] values, string[] fValues)
		{
			values[10] = m_position != null ? m_position.CurPriceClose : 0.0;
			fValues[10] = m_position != null ? Instrument.FormatValue(m_position.CurPriceClose, m_position.Instrument) : "";
		}
		private string GetPriceClose()
		{
			return GetFormattedValue(10);
		}
		private string GetAccount()
		{
			return GetFormattedValue(0);
		}
		// 11: stop loss
		private void GetStopLoss(object[] values, string[] fValues)
		{
			Order sl = m_position != null ? m_position.SLOrder : null;
			values[11] = sl != null ? sl.Price : 0.0;
			fValues[11] = sl != null ? Instrument.FormatValue(sl.Price, m_position.Instrument) : "";
		}
		// 12: take profit
		private void GetTakeProfit(object[] values, string[] fValues)
		{
			Order tp = m_position != null ? m_position.TPOrder : null;
			values[12] = tp != null ? tp.Price : 0.0;
			fValues[12] = tp != null ? Instrument.FormatValue(tp.Price, m_position.Instrument) : "";
		}
		// 13: profit in pips
		private void GetPLPips(object[] values, string[] fValues)
		{
			double pips = 0;
			if (m_position != null && m_position.Instrument != null && m_position.Instrument.PointSize > 0)
			{
				pips = (m_position.CurPriceClose - m_position.Price) / m_position.Instrument.PointSize;
				if (m_position.BuySell != Const.VALUE_BUY)
					pips = -pips;
				pips = Math.Round(pips, 1);
			}
			values[13] = pips;
			fValues[13] = m_position != null ? pips.ToString() : "";
		}
		// 14: profit in the quote currency
		private void GetPLCcy(object[] values, string[] fValues)
		{
			values[14] = m_position != null ? m_position.ProfitExp2 : 0.0;
			fValues[14] = m_position != null ? m_position.ProfitExp2Str : "";
		}
		// 15: profit in the account currency
		private void GetPLAccount(object[] values, string[] fValues)
		{
			values[15] = m_position != null ? m_position.ProfitAccount : 0.0;
			fValues[15] = m_position != null ? m_position.ProfitAccountStr : "";
		}
		// 16: swaps
		private void GetSwaps(object[] values, string[] fValues)
		{
			values[16] = m_position != null ? m_position.Swaps : 0.0;
			fValues[16] = m_position != null ? m_position.SwapStr : "";
		}
		// 17: close button
		private void GetCloseButton(object[] values, string[] fValues)
		{
			values[17] = null;
			fValues[17] = ResourceConverter.GetString(StringTable.GetText012());
		}
	}
}
