/*
 * Keeps totals over the positions of one instrument: unit counts, amounts, price-weighted sums,
 * profit and exposure. Only positions whose Instrument is the owner pass __AddPosition and
 * __RemovePosition, and __RecalcService rebuilds every total from the positions that
 * __CheckPostion accepts. On each quote event, OnNewQuote refreshes only the values a price change
 * moves, under the same lock(this) that the getters take. All constructors chain to the private
 * one, which subscribes to the event that Dispose unsubscribes.
 */
using System;
using System.Collections.Generic;

namespace core.data
{
	public class Balance : PositionService
	{
		#region IDisposable implementation
		
		public override void Dispose()
		{
			ownerInstrument.NewQuoteInformation -= new EventHandler( OnNewQuote );
			base.Dispose();
		}

		#endregion

		/// <summary>
		/// Владелец баланса: This Balance show summmary information about specified positionList from Instrument Object
		/// </summary>
		private Instrument ownerInstrument;

		/// <summary>
		/// True after a recalculation only if at least one position passed __CheckPostion, so an
		/// empty balance reports false.
		/// </summary>
		private bool actual;

		//ПОЗИЦИИ
		private long buyUnitAmount;
		private long sellUnitAmount;

		private double buyAmount;
		private double sellAmount;

		private double buyPos;
		private double sellPos;

		//Финансовый результат
		private double profit;
		private double exposure;
		private double exposNet;

		public Instrument Instrument { get { return ownerInstrument; } }
		public override bool Actual { get { return actual; } }

		/// <summary>
		/// Every total is reset before the loop rebuilds it. A position counts as a buy only when
		/// BuySell equals VALUE_BUY; any other value counts as a sell.
		/// </summary>
		protected override void __RecalcService()
		{
			buyUnitAmount = 0;
			sellUnitAmount = 0;
			buyAmount = 0;
			sellAmount = 0;
			buyPos = 0;
			sellPos = 0;
			profit = 0;
			exposure = 0;
			exposNet = 0;
			actual = false;

			foreach (Position pos in PosList.Values)
			{
				if (__CheckPostion(pos))
				{
					actual = true;
					profit += pos.ProfitAccount;
					exposure += pos.ExpositionAccount;				
					if (pos.BuySell == Const.VALUE_BUY)
					{
						buyUnitAmount += pos.UnitVolume;
						buyAmount += pos.Amount;
						// The Price*Amount sum lets BuyPrice return the amount-weighted average: 2
						// at 1.10 and 1 at 1.40 give 3.6/3 = 1.2.
						buyPos += pos.Price * pos.Amount;
						exposNet += pos.ExpositionAccount;
					}
					else
					{
						sellUnitAmount += pos.UnitVolume;
						sellAmount += pos.Amount;
						sellPos += pos.Price * pos.Amount;
						exposNet -= pos.ExpositionAccount;
					}
				}
			}			
			// Net exposure is the size of the gap between the sides: buy 100 with sell 40, or buy
			// 40 with sell 100, both give 60.
			exposNet = Math.Abs(exposNet);
		}		

		/// <summary>
		/// Amounts and average prices are left as they are, and so is actual; only the three
		/// quote-dependent totals are recomputed.
		/// </summary>
		private void UpdateByQuote()
		{
			double profit = 0;
			double exposure = 0;
			double exposNet = 0;

			foreach (Position pos in PosList.Values)
			{
				if (__CheckPostion(pos))
				{
					profit += pos.ProfitAccount;
					exposure += pos.ExpositionAccount;
					if (pos.BuySell == Const.VALUE_BUY)
					{
						exposNet += pos.ExpositionAccount;
					}
					else
					{
						exposNet -= pos.ExpositionAccount;
					}
				}
			}
			this.profit = profit;
			this.exposure = exposure;
			this.exposNet = Math.Abs(exposNet);
		}

		private void OnNewQuote(object sender, EventArgs e)
		{
			lock (this)
			{
				UpdateByQuote();
			}
			// The events are raised after the lock is released, so other threads can read the
			// properties while handlers run.
			OnUpdate(EventArgs.Empty);
			OnChange(EventArgs.Empty);
		}

		
		protected override bool __AddPosition(Position pos, ref bool doUpdate)
		{
			// The owner check runs first, so a position of another instrument never reaches the
			// base class.
			return pos.Instrument == ownerInstrument && base.__AddPosition(pos, ref doUpdate);
		}

		protected override bool __RemovePosition(Position pos, ref bool doUpdate)
		{
			return pos.Instrument == ownerInstrument && base.__RemovePosition(pos, ref doUpdate);
		}

		public Balance AddPositionList(Position[] posList, bool doRecalc)
		{
			lock (this)
				__AddPositionList(posList, doRecalc);
			return this;
		}

		public Balance(Position pos, List<string> posIdList, List<string> accIdList)
			: this(pos.Instrument, posIdList, accIdList)
		{
			__AddPositionList( null, true );
		}

		internal Balance(Instrument instrument, List<string> posIdList, List<string> accIdList)
			: this(instrument)
		{
			ownerInstrument = instrument;
			__SetPositions(posIdList);
			__SetAccounts(accIdList);
			__AddPositionList(instrument.PositionList, true);
		}

		private Balance(Instrument instrument)
			: base(instrument.DataCache)
		{
			ownerInstrument = instrument;
			ownerInstrument.NewQuoteInformation += new EventHandler( OnNewQuote );
		}

		#region Balance info

		/// <summary>
		///	Позиции на покупку.
		/// </summary>
		public long BuyUnitAmount { get { lock (this) return buyUnitAmount; } }

		/// <summary>
		/// Позиции на продажу.
		/// </summary>
		public long SellUnitAmount { get { lock (this) return sellUnitAmount; } }

		/// <summary>
		/// Суммарный объем открытых позиций на покупку.
		/// </summary>
		public double BuyAmount { get { lock (this) return buyAmount; } }

		/// <summary>
		/// Суммарный объем открытых позиций на продажу.
		/// </summary>
		public double SellAmount { get { lock (this) return sellAmount; } }

		/// <summary>
		/// Средняя цена на покупку.
		/// </summary>
		public double BuyPrice { get { lock (this) return buyAmount > 0 ? buyPos / buyAmount : 0; } }

		/// <summary>
		/// Средняя цена на продажу.
		/// </summary>
		public double SellPrice { get { lock (this) return sellAmount > 0 ? sellPos/sellAmount : 0; } }

		/// <summary>
		/// Значение финансового результата: нераскрытая часть в валюте счета
		/// </summary>
		public double Profit { get { lock (this) return profit; } }

		/// <summary>
		/// Экспозиция счета в долларах США
		///	</summary>
		public double ExpositionUSD { get { lock (this) return exposure; } }

		/// <summary>
		/// Экспозиция по нетто-позиции: модуль разности экспозиций
		/// позиций на покупку и на продажу.
		/// </summary>
		public double ExposNet { get { lock (this) return exposNet; } }

		#endregion
	}
}
