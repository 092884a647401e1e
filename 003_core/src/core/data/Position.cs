/*
 * Position extends Order with amounts in the instrument's two currencies and with profit and
 * exposure in the account currency. UpdateByMessage reads a PositionMessage, runs the Order update
 * and then picks conversion instruments whenever the account base currency differs from Exp2. It
 * signs the opening amounts by side and then recomputes the quote-driven values. OnNewQuote runs
 * on every quote and derives the close amount, profit and exposure from CurPriceClose. Two extra
 * quote subscriptions keep conversion rates current, and CalcToAccount applies whichever rate is
 * available.
 */
#region Using directives

using System;

using core.data;
using core.messages;

using utils;
using utils.resources;

using App.Settings;

using messages = core.messages;

#endregion

namespace core.data
{
	/// <summary>
	/// Summary description for Position.
	/// </summary>
	[CLSCompliant(false)]
	public class Position : Order
	{
		#region Public properties

		public string CloseOrderId
		{
			get
			{
				return m_closeOrderId;
			}
		}
		public string Exp1
		{
			get
			{
				return m_exp1;
			}
		}
		public string Exp2
		{
			get
			{
				return m_exp2;
			}
		}
		public double Swaps
		{
			get
			{
				return m_swaps;
			}
		}
		public string SwapStr
		{
			get
			{
				return m_swapStr;
			}
		}
		public double ExpositionAccount
		{
			get
			{
				return m_expositionAccount;
			}
		}
		public string ExpositionAccountStr
		{
			get
			{
				return m_expositionAccountStr;
			}
		}
		public long AmountExp1
		{
			get
			{
				return m_amountExp1;
			}
		}
		public string AmountExp1Str
		{
			get
			{
				return m_amountExp1Str;
			}
		}
		public double AmountExp2
		{
			get
			{
				return m_amountExp2;
			}
		}
		public string AmountExp2Str
		{
			get
			{
				return m_amountExp2Str;
			}
		}
		public long AmountExp1Close
		{
			get
			{
				return m_amountExp1Close;
			}
		}
		public string AmountExp1CloseStr
		{
			get
			{
				return m_amountExp1CloseStr;
			}
		}
		public double AmountExp2Close
		{
			get
			{
				return m_amountExp2Close;
			}
		}
		public string AmountExp2CloseStr
		{
			get
			{
				return m_amountExp2CloseStr;
			}
		}
		public double ProfitExp2
		{
			get
			{
				return m_profitExp2;
			}
		}
		public string ProfitExp2Str
		{
			get
			{
				return m_profitExp2Str;
			}
		}
		public double ProfitAccount
		{
			get
			{
				return m_profitAccount;
			}
		}
		public string ProfitAccountStr
		{
			get
			{
				return m_profitAccountStr;
			}
		}
		#endregion
		#region Internal variables

		string m_closeOrderId;
		string m_exp1;
		string m_exp2;
		double m_swaps = 0.0d;
		string m_swapStr;
		double m_expositionAccount = 0.0d;
		string m_expositionAccountStr = "";
		long m_amountExp1 = 0;
		string m_amountExp1Str = "";
		double m_amountExp2 = 0.0d;
		string m_amountExp2Str = "";
		long m_amountExp1Close = 0;
		string m_amountExp1CloseStr = "";
		double m_amountExp2Close = 0.0d;
		string m_amountExp2CloseStr = "";
		double m_profitExp2 = 0.0d;
		string m_profitExp2Str = "";
		double m_profitAccount = 0.0d;
		string m_profitAccountStr = "";
		#endregion

		#region Internal implementation

		/// <summary>
		/// NaN marks a rate that is not available. CalcToAccount tests for it to choose a
		/// conversion path.
		/// </summary>
		private Instrument m_exp2AccountInstrument = null;
		private double m_exp2AccountRate = double.NaN;
		private Instrument m_accountExp2Instrument = null;
		private double m_accountExp2Rate = double.NaN;

		#endregion
		public Position(BaseDataCache dataCache, string posNumber) : base(dataCache, posNumber)
		{
		}

		#region IDisposable Members
		public override void Dispose()
		{
			// Passing false unsubscribes both conversion instruments before the base class drops
			// the main instrument subscription.
			CheckChartsFeatures(false);
			base.Dispose();
		}
		#endregion
		public override void UpdateByMessage(Message msg)
		{
			PositionMessage message = (PositionMessage)msg;
			base.UpdateByMessage(msg);
			CheckChartsFeatures(Account.BaseCurrency != Instrument.Exp2);

			m_closeOrderId = message.CloseOrderId;

			// Refreshes CurPriceClose and CurPriceOpen for the side just read, before the amounts
			// below are computed.
			base.OnNewQuote(this.Instrument);

			m_exp1 = Instrument.Exp1;
			m_exp2 = Instrument.Exp2;
			// Buying 100000 units at 1.2 gives amountExp1 100000, close amount -100000 and
			// amountExp2 -120000. A sell flips the first two and gives amountExp2 +120000.
			if (BuySell == Const.VALUE_BUY)
			{
				m_amountExp1 = UnitVolume;
				m_amountExp1Close = -UnitVolume;
				m_amountExp2 = -m_amountExp1 * Price;
			}
			else
			{
				m_amountExp1 = -UnitVolume;
				m_amountExp1Close = UnitVolume;
				m_amountExp2 = -m_amountExp1 * Price;
			}

			m_amountExp1Str = Instrument.FormatExp1(m_amountExp1, Instrument);
			m_amountExp1CloseStr = Instrument.FormatExp1(m_amountExp1Close, Instrument);
			m_amountExp2Str = Instrument.FormatExp2(m_amountExp2, Instrument);

			m_swaps = message.Swaps;
			m_swapStr = Account.FormatValue(m_swaps, Account);

			OnNewQuote(this.Instrument);
		}
		protected override void OnNewQuote(Instrument instrument)
		{
			base.OnNewQuote(instrument);

			// At a close price of 1.25 for that buy, the close amount is 125000 and the profit is
			// 125000 - 120000 = 5000 in Exp2.
			m_amountExp2Close = -m_amountExp1Close * this.CurPriceClose;
			m_amountExp2CloseStr = Instrument.FormatExp2(m_amountExp2Close, instrument);

			m_profitExp2 = m_amountExp2Close + m_amountExp2;
			m_profitExp2Str = Instrument.FormatExp2(m_profitExp2, instrument);

			m_profitAccount = CalcToAccount(m_profitExp2);
			m_profitAccountStr = Account.FormatValue(m_profitAccount, Account);

			// Exposure is the close price times the absolute Exp1 amount, converted like profit.
			m_expositionAccount = CalcToAccount(this.CurPriceClose * Math.Abs(m_amountExp1));
			m_expositionAccountStr = Account.FormatValue(m_expositionAccount, Account);
		}
		/// <summary>
		/// Does nothing when the name is unchanged. Otherwise it unsubscribes the old instrument,
		/// resets the rate to NaN, looks up the new one and subscribes to it. It seeds the rate
		/// from Bid only when Bid is positive. A null or empty name just clears the instrument and
		/// rate.
		/// </summary>
		private void SetExp2AccountInstrument(string name)
		{
			if (m_exp2AccountInstrument == null || m_exp2AccountInstrument.Name != name)
			{
				if (m_exp2AccountInstrument != null)
				{
					m_exp2AccountInstrument.NewQuotePrimary -= new EventHandler(this.Exp2AccountInstrument_NewQuote);
				}
				m_exp2AccountRate = double.NaN;
				m_exp2AccountInstrument = null;
				if (!string.IsNullOrEmpty(name))
				{
					m_exp2AccountInstrument = DataCache.GetInstrumentByName(name);
					if (m_exp2AccountInstrument != null)
					{
						m_exp2AccountInstrument.NewQuotePrimary += new EventHandler(this.Exp2AccountInstrument_NewQuote);
						double tmpPrice = m_exp2AccountInstrument.Bid;
						if (tmpPrice > 0)
						{
							m_exp2AccountRate = tmpPrice;
						}
					}
				}
			}
		}
		private void Exp2AccountInstrument_NewQuote(object sender, EventArgs e)
		{
			// Unlike the initial seed, this takes Bid as it is, including zero.
			m_exp2AccountRate = ((Instrument)sender).Bid;
		}
		private void SetAccountExp2Instrument(string name)
		{
			if (m_accountExp2Instrument == null || m_accountExp2Instrument.Name != name)
			{
				if (m_accountExp2Instrument != null)
				{
					m_accountExp2Instrument.NewQuotePrimary -= new EventHandler(this.AccountExp2Instrument_NewQuote);
				}
				m_accountExp2Rate = double.NaN;
				m_accountExp2Instrument = null;
				if (!string.IsNullOrEmpty(name))
				{
					m_accountExp2Instrument = DataCache.GetInstrumentByName(name);
					if (m_accountExp2Instrument != null)
					{
						m_accountExp2Instrument.NewQuotePrimary += new EventHandler(this.AccountExp2Instrument_NewQuote);
						double tmpPrice = m_accountExp2Instrument.Bid;
						if (tmpPrice > 0)
						{
							m_accountExp2Rate = tmpPrice;
						}
					}
				}
			}
		}
		private void AccountExp2Instrument_NewQuote(object sender, EventArgs e)
		{
			m_accountExp2Rate = ((Instrument)sender).Bid;
		}
		private void CheckChartsFeatures(bool value)
		{
			if (value)
			{
				// Pair names are built both ways around, base plus separator plus Exp2 and the
				// reverse. The separator comes from StringTable.DecodeString023.
				SetAccountExp2Instrument(Account.BaseCurrency + StringTable.DecodeString023() + this.Instrument.Exp2);
				SetExp2AccountInstrument(this.Instrument.Exp2 + StringTable.DecodeString023() + Account.BaseCurrency);
			}
			else
			{
				SetAccountExp2Instrument(null);
				SetExp2AccountInstrument(null);
			}
		}
		/// <summary>
		/// Prefers the Exp2-to-account rate, by multiplying, then the account-to-Exp2 rate, by
		/// dividing. With neither, it returns the value unconverted. For example, 5000 times 0.8,
		/// or 5000 divided by 1.25, gives 4000 before Account.RoundValue.
		/// </summary>
		private double CalcToAccount(double value)
		{
			if (!double.IsNaN(m_exp2AccountRate))
			{
				return Account.RoundValue(value * m_exp2AccountRate, this.Account);
			}
			else
			{
				if (!double.IsNaN(m_accountExp2Rate))
				{
					return Account.RoundValue(value / m_accountExp2Rate, this.Account);
				}
				else
				{
					return value;
				}
			}
		}
	}
}
