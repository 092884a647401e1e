using System;
using guicore.dataview;
using guicore.controls.element;
using core.data;

namespace Trading
{
	/// <summary>
	/// Значения строки баланса по инструменту
	/// </summary>
	internal partial class BalanceItem
	{
		/// <summary>
		/// Дескриптор таблицы балансов
		/// </summary>
		public static ITableItemDescriptor Descriptor
		{
			get { return tableItemDescriptor; }
		}
		private static string Money(double value)
		{
			return value.ToString("N2");
		}
		// 0: инструмент
		private void GetInstrument(object[] values, string[] fValues)
		{
			values[0] = balance != null ? balance.Instrument : null;
			fValues[0] = values[0] != null ? values[0].ToString() : "";
		}
		// 1: куплено
		private void GetBuyAmount(object[] values, string[] fValues)
		{
			values[1] = balance != null ? balance.BuyAmount : 0.0;
			fValues[1] = balance != null ? balance.BuyAmount.ToString() : "";
		}
		private string GetInstrument()
		{
			return GetFormattedValue(0);
		}
		// 2: средняя цена покупки
		private void GetBuyPrice(object[] values, string[] fValues)
		{
			values[2] = balance != null ? balance.BuyPrice : 0.0;
			fValues[2] = balance != null ? Instrument.FormatValue(balance.BuyPrice, balance.Instrument) : "";
		}
		// 3: продано
		private void GetSellAmount(object[] values, string[] fValues)
		{
			values[3] = balance != null ? balance.SellAmount : 0.0;
			fValues[3] = balance != null ? balance.SellAmount.ToString() : "";
		}
		// 4: средняя цена продажи
		private void GetSellPrice(object[] values, string[] fValues)
		{
			values[4] = balance != null ? balance.SellPrice : 0.0;
			fValues[4] = balance != null ? Instrument.FormatValue(balance.SellPrice, balance.Instrument) : "";
		}
		// 5: чистый объём
		private void GetNetAmount(object[] values, string[] fValues)
		{
			double net = balance != null ? balance.BuyAmount - balance.SellAmount : 0.0;
			values[5] = net;
			fValues[5] = balance != null ? net.ToString() : "";
		}
		// 6: экспозиция в USD
		private void GetExposureUsd(object[] values, string[] fValues)
		{
			values[6] = balance != null ? balance.ExpositionUSD : 0.0;
			fValues[6] = balance != null ? Money(balance.ExpositionUSD) : "";
		}
		// 7: прибыль
		private void Profit(object[] values, string[] fValues)
		{
			values[7] = balance != null ? balance.Profit : 0.0;
			fValues[7] = balance != null ? Money(balance.Profit) : "";
		}
		// 8: чистая экспозиция
		private void GetNetExposure(object[] values, string[] fValues)
		{
			values[8] = balance != null ? balance.ExposNet : 0.0;
			fValues[8] = balance != null ? Money(balance.ExposNet) : "";
		}
	}
}
