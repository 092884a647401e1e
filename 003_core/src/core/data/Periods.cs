using System;

namespace core.data
{
	/// <summary>
	/// Positive values are seconds and 0 is tick data. The methods below read negative values as
	/// month counts (YEAR = -12 is "12 months"), the same range the TICn constants use.
	/// </summary>
	public class Periods
	{
		//special periods
		public const int TIC = 0;
		public const int MIN = 60;
		public const int HOUR = 3600;

		public const int TIC1 = TIC;
		public const int TIC10 = - 10;
		public const int TIC50 = -50;
		public const int TIC100 = -100;

		//base resolutions
		public const int SEC1 = 1;
		public const int SEC10 = 10;
		public const int SEC20 = 20;
		public const int SEC30 = 30;
		public const int SEC40 = 40;

		//extended resolutions
		public const int MIN5 = MIN * 5;
		public const int MIN15 = MIN * 15;
		public const int MIN30 = MIN * 30;

		public const int HOUR4 = HOUR * 4;
		public const int DAY = HOUR * 24;
		public const int WEEK = DAY * 7;
		public const int MONTH = -1;
		public const int MONTH28 = DAY * 28;
		public const int YEAR = -12;

		/// <summary>
		/// Рассчитывает последний, неполный бар "внешнего" интервала
		/// на основании текущего значения интервала "базисного" интервала
		/// и параметра "внешнего" интервала.
		/// </summary>
		/// <param name="currentBarTime">Последнее время открытия "базисного" бара.</param>
		/// <param name="baseBarPeriod">Период базисного интервали в секундах.</param>
		/// <param name="extBarPeriod">Период "внешнего" интервала в секундах. Должен быть кратным периоду базисного интервала.</param>
		/// <returns>Количество базисных баров в последнем "внешнем" баре.</returns>
		public static int GetLatestBar(long currentBarTime, int baseBarPeriod, int extBarPeriod)
		{
			// Despite the names, these are TimeSpan ticks (100 ns) per base bar and per external
			// bar, so currentBarTime must be in the same ticks. With base 60 and ext 300, a
			// remainder of 180 s gives 3.
			long unitsPerSec = TimeSpan.FromSeconds(baseBarPeriod).Ticks;
			long unitsPerBar = TimeSpan.FromSeconds(extBarPeriod).Ticks;

			long timeTickRem = currentBarTime % unitsPerBar;
			long latestBarBaseBarsCount = timeTickRem / unitsPerSec;

			return (int)latestBarBaseBarsCount;
		}

		/// <summary>
		/// Проверяет корректность базового периода интервала данных.
		/// </summary>
		/// <param name="period">Проверяемый период в секундах.</param>
		/// <param name="basePeriod">Базовый период: TIC, MIN или HOUR.</param>
		public static bool CheckBasePeriod(int period, int basePeriod)
		{
			// TIC accepts any period. A basePeriod other than TIC, MIN or HOUR throws.
			if (basePeriod == Periods.TIC)
				return true;

			if (basePeriod == Periods.MIN)
				return (period >= Periods.MIN) && (period % Periods.MIN == 0);
			
			if (basePeriod == Periods.HOUR)
				return (period >= Periods.HOUR) && (period % Periods.HOUR == 0);
			
			throw new ArgumentException( "Periods::CheckBasePeriod(period,basePeriod). Base periods can be [TIC|MIN|HOUR]" );
		}

		/// <summary>
		/// Рассчитывает общее количество букетов с периодом basePeriod
		/// исходя из периода period и количества баров с таким периодом count.
		/// </summary>
		/// <param name="period">Период котирования</param>
		/// <param name="basePeriod">Базовый период котирования</param>
		/// <param name="count">Количество баров с периодом period. Должно быть положительным</param>
		/// <returns>Количество букетов с периодом basePeriod</returns>
		public static int GetBaseBarsCount( int period, int basePeriod, int count )
		{
			// MONTH with count 2 gives 1488.
			if (period == MONTH)
				return 744 * count;

			// YEAR with count 1 gives 12.
			if (period < 0)
				return ((-period)*count);

			if (basePeriod == 0)//TIC
			{
				return period*count;
			}

			// Divides before multiplying, so a remainder is dropped. With period 3600, base 60 and
			// count 5 the result is 300; with 90 / 60 * 4 it is 4.
			return period / basePeriod * count;
		}

		/// <summary>
		/// Вычисляет базовый период интервала данных.
		/// </summary>
		public static int GetBasePeriod(int period)
		{
			// Any period of DAY or more, and any hour multiple below DAY, gives HOUR. 5400 gives
			// MIN, 30 gives TIC.
			if (period == MONTH)//real months
				return HOUR;
			if (period < MIN)
				return TIC;
			if (period < HOUR)
				return MIN;
			if (period < DAY)
			{
				if (period % (HOUR) != 0)
					return MIN;
				return HOUR;
			}

			return HOUR;
		}

		/// <summary>
		/// Переводит период из минут в секунды и определяет его базовый период.
		/// </summary>
		/// <param name="oldPeriod">Период в минутах; на выходе - в секундах</param>
		/// <returns>Базовый период</returns>
		public static int CorrectPeriod(ref int oldPeriod)
		{
			// For zero or negative input the period is left in minutes. 90 becomes 5400 (MIN) and
			// 120 becomes 7200 (HOUR). Multiplying by 60 is unchecked and wraps above int.MaxValue
			// / 60.
			if (oldPeriod <= 0)
				return TIC;

			oldPeriod = oldPeriod * (MIN);

			if ( oldPeriod % HOUR == 0 )
				return HOUR;

			return MIN;
		}

		/// <summary>
		/// Divisors are tried from largest to smallest, so the first one that fits wins. 2 weeks
		/// gives WEEK and 2, 3 days gives DAY and 3, 2700 s gives MIN15 and 3. For an exact single
		/// unit with isCustom, barsCount gets the period in seconds (86400 for DAY), not period /
		/// basePeriod.
		/// </summary>
		public static void GetBasePeriodExtended(int period, ref int basePeriod, ref int barsCount, bool isCustom)
		{
			if (period < 0)//real months
			{
				basePeriod = TIC;
				barsCount = Math.Abs(period);
				return;
			}

			if (period == TIC)//TICKS
			{
				basePeriod = TIC;
				barsCount = 1;
				return;
			}
			
			if (period % WEEK == 0)
			{
				if (period == WEEK)
				{
					//Week cycles--< custom
					if (isCustom)
					{
						basePeriod = DAY;
						barsCount = WEEK;
						return;
					}
				}

				basePeriod = WEEK;
				barsCount = period / ( WEEK );
				return;
			}
			if (period % DAY == 0)
			{
				if (period == DAY)
				{
					//Date cycle
					if (isCustom)
					{
						basePeriod = HOUR;
						barsCount = DAY;
						return;
					}
				}

				basePeriod = DAY;
				barsCount = period / ( DAY );
				return;
			}
			if (period % HOUR == 0)
			{
				if (period == HOUR)//---< custom
				{
					//Date cycle
					if (isCustom)
					{
						basePeriod = MIN;
						barsCount = HOUR;
						return;
					}
				}
				
				basePeriod = HOUR;
				barsCount = period / ( HOUR );
				return;
			}
			if (period % MIN30 == 0)
			{
				//30 min periods
				if (period == MIN30)
				{
					if (isCustom)
					{
						basePeriod = MIN;
						barsCount = MIN30;
						return;
					}
				}

				basePeriod = MIN30;
				barsCount = period / ( MIN30 );
				return;
			}
			if (period % MIN15 == 0)
			{
				if (period == MIN15)
				{
					if (isCustom)
					{
						basePeriod = MIN;
						barsCount = MIN15;
						return;
					}
				}

				basePeriod = MIN15;
				barsCount = period / (MIN15);
				return;
			}

			if (period % MIN5 == 0)
			{
				if (period == MIN5)
				{
					if (isCustom)
					{
						basePeriod = MIN;
						barsCount = MIN5;
						return;
					}
				}

				basePeriod = MIN5;
				barsCount = period / ( MIN5 );
				return;
			}

			basePeriod = MIN;
			barsCount = ( period / ( MIN ) );
		}


		/// <summary>
		/// 5400 gives "1 hour30 min" with base HOUR and "90 min" with base MIN. Every value of DAY
		/// or more except WEEK gives days, so 14 days gives "14 day".
		/// </summary>
		public static string GetPeriodName(int period, int basePeriod)
		{
			if (period == MONTH)
				return "Month";

			if (period < 0)
				return (-period).ToString()+" months";

			if (period == TIC)
				return "Tic";

			if (period < Periods.MIN)
			{
				return period.ToString() + " tick";
			}
			if (period < Periods.HOUR)
			{
				if (basePeriod == TIC)
				{
					return period.ToString() + " tick";
				}
				return (period / Periods.MIN).ToString() + " min";
			}
			if (period < Periods.DAY)
			{
				if (basePeriod == TIC)
				{
					return period.ToString() + " tick";
				}

				if (basePeriod == MIN)
				{
					return (period / Periods.MIN).ToString() + " min";
				}

				int res = (period % Periods.HOUR);
				if ( res != 0 )
				{
					return (period / Periods.HOUR) + " hour" + (res / Periods.MIN) + " min";
				}
				return (period / Periods.HOUR) + " hour";
			}

			if (period == Periods.WEEK)
				return "week";

			return (period / Periods.DAY).ToString() + " day";
		}

	}
}
