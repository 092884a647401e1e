/*
 * Computes a three-series MACD-style oscillator from one source series. Series 0 is the difference
 * between two period-based averages, series 1 smooths that difference over SignalPeriod, and
 * series 2 is series 0 minus series 1. OnLoadingAccomplished builds all three series in a single
 * pass. It computes the two averages in parallel, one on a worker thread and the slow one on the
 * calling thread, and stores their second-to-last values. OnNextBar advances those stored values,
 * and OnNewSeriesData recomputes only the last bar from them, so a full load has to come first.
 * The settings setter, the load handler and the new-data handler each lock this instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

using interfaces;
using core.components;
using utils;

namespace Indicators
{
	/// <summary>
	/// Индикатор MACD.
	/// </summary>
	partial class MacdIndicator3 : AbstractIndicator
	{
		#region размеры среза

		/// <summary>
		/// Периоды.
		/// </summary>
		internal int
			FastPeriod  = 12,
			SlowPeriod  = 26,
			SignalPeriod  =  9;

		#endregion

		#region буфера

		/// <summary>
		/// Быстрая СА на i-1.
		/// </summary>
		private double
			BuferMovingAverigesFSR3i_1 = double.NaN;

		/// <summary>
		/// Медленная СА на i-1.
		/// </summary>
		private double
			BuferMovingAverigesMVDifFSR3i_1 = double.NaN;

		#endregion

		/// <summary>
		/// Создает индикатор с тремя сериями.
		/// </summary>
		/// <param name="controlPoint">Точка управления кешем.</param>
		internal MacdIndicator3(IDataCacheAccessControl controlPoint) : base (3, controlPoint)
		{
		}

		#region настройки и описание

		/// <summary>
		/// Проверяет, подходят ли настройки этому индикатору.
		/// </summary>
		public override bool CheckSettings(ICloneable settings)
		{
			// Any other settings type, or null, gives false.
			return settings is OscillatorSettings2;
		}

		/// <summary>
		/// Настройки экземпляра индикатора.
		/// </summary>
		public override ICloneable Settings
		{
			// Each read builds a fresh snapshot with a cloned source series and the enabled flag
			// always set to true.
			get
			{
				OscillatorSettings2 settings = new OscillatorSettings2 ();
				settings.setDataProviderName ((SeriesObject)SourceSeries[0].Clone ());
				settings.setSignature (Signature);
				settings.SetFastPeriod (FastPeriod);
				settings.SetSlowPeriod (SlowPeriod);
				settings.SetSignalPeriod (SignalPeriod);
				settings.SetEnabled (true);
				return settings;
			}
			set
			{
				// A value of any other type is silently ignored, with no change and no
				// recalculation.
				OscillatorSettings2 settings = value as OscillatorSettings2;
				if (settings != null)
				{
					// Fields are assigned under the lock that the data handlers also take, so a
					// handler never sees one period changed and another not. Recalculate runs only
					// after the lock is released.
					lock (this)
					{
						SetDataProvider (0, settings.getDataProviderName ());
						Signature = settings.getSignature ();
						FastPeriod = settings.GetFastPeriod ();
						SlowPeriod = settings.GetSlowPeriod ();
						SignalPeriod = settings.GetSignalPeriod ();
					}
					Recalculate ();
				}
			}
		}

		/// <summary>
		/// Строковое представление с периодами и сигнатурой.
		/// </summary>
		public override string ToString()
		{
			// The three periods are joined by the same separator text, and the signature is
			// appended at the end.
			return TextStore.ReadCaptionText () +
				FastPeriod +
				TextStore.ReadText4448x2 () +
				SlowPeriod +
				TextStore.ReadText4448x2 () +
				SignalPeriod +
				GetSignature ();
		}

		/// <summary>
		/// Описание индикатора.
		/// </summary>
		public override string Description
		{
			get
			{
				return TextStore.Ф ();
			}
		}

		/// <summary>
		/// Индикатор выводится в отдельном окне.
		/// </summary>
		public override bool PlaceInNewWindow
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Описание серии.
		/// </summary>
		public override string GetSeriesDescr(int indexSeries)
		{
			// GetSeriesName below returns the same texts. Only the short name differs, for series
			// 1. Any index outside 0 to 2 gives an empty string.
			if (indexSeries == 0)
				return TextStore.ReadText2702x8 ();
			if (indexSeries == 1)
				return TextStore.ReadText2592x12 ();
			if (indexSeries == 2)
				return TextStore.ReadHistogramText ();
			return "";
		}

		/// <summary>
		/// Имя серии.
		/// </summary>
		public override string GetSeriesName(int indexSeries)
		{
			if (indexSeries == 0)
				return TextStore.ReadText2702x8 ();
			if (indexSeries == 1)
				return TextStore.ReadText2592x12 ();
			if (indexSeries == 2)
				return TextStore.ReadHistogramText ();
			return "";
		}

		/// <summary>
		/// Короткое имя серии.
		/// </summary>
		public override string GetSeriesShortName(int indexSeries)
		{
			if (indexSeries == 0)
				return TextStore.ReadText2702x8 ();
			if (indexSeries == 1)
				return TextStore.ReadText2340x6 ();
			if (indexSeries == 2)
				return TextStore.ReadHistogramText ();
			return "";
		}

		/// <summary>
		/// Стиль отрисовки серии.
		/// </summary>
		public override int GetSeriesStyle(int indexSeries)
		{
			// Series 1 and any unknown index share style 0.
			if (indexSeries == 0)
				return 6;
			if (indexSeries == 2)
				return 5;
			return 0;
		}

		/// <summary>
		/// Цвет серии.
		/// </summary>
		public override Color GetSeriesColor(int indexSeries)
		{
			if (indexSeries == 0)
				return Color.White;
			// An alpha of 170 makes series 1 partly transparent. Indexes above 2 fall back to the
			// base color.
			if (indexSeries == 1)
				return Color.FromArgb (170, Color.Red);
			if (indexSeries == 2)
				return Color.LightGreen;
			return base.GetSeriesColor (indexSeries);
		}

		/// <summary>
		/// Имя индикатора.
		/// </summary>
		public override string Name
		{
			get
			{
				return TextStore.У ();
			}
		}

		#endregion

		#region реализация абстрактных методов класса AbstractIndicator

		/// <summary>
		/// Обрабатывает пришедшее извне событие появления нового бара.
		/// Запоминает быструю и медленную СА на i-1.
		/// Передает в родительский одноименный метод sender.
		/// Перегружено.
		/// </summary>
		/// <param name="sender">Ссылка на вызывающий объект.</param>
		public override void OnNextBar(IDataCacheAccessProvider sender)
		{
			// Both stored values are advanced from the source bar at SeriesLength - 1 before the
			// base handler runs. Each step starts from the value stored for the bar before it.
			IDataCacheAccessProvider provider = (IDataCacheAccessProvider)CheckDataProvider (sender, TextStore.ReadSenderText ());

			int idSeries = SourceSeries[0].getSeriesIndex ();

			int indexPrev = SeriesLength - 1;

			#region последние показатели МА6

			this.BuferMovingAverigesFSR3i_1 =
				SeriesMath.GetValue (
				provider,
				idSeries, indexPrev,
				FastPeriod,
				BuferMovingAverigesFSR3i_1);

			this.BuferMovingAverigesMVDifFSR3i_1 =
				SeriesMath.GetValue (
				provider,
				idSeries, indexPrev,
				SlowPeriod,
				BuferMovingAverigesMVDifFSR3i_1);

			#endregion

			base.OnNextBar (sender);
		}




		/// <summary>
		/// Обрабатывает пришедшее извне событие появления данных в кеше.
		/// Пересчитывает последний бар за 1 проход.
		/// Перегружено.
		/// </summary>
		/// <param name="sender">Ссылка на вызывающий объект.</param>
		public override void  OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
		{
			lock (this)
			{
				#region подготовка

				// This recomputes only the last bar, using the two stored previous-bar averages
				// and this indicator's own series 1 at the bar before.
				IDataCacheAccessProvider provider = (IDataCacheAccessProvider)CheckDataProvider (sender, TextStore.ReadText2814x30 ());

				int idSeries = SourceSeries[0].getSeriesIndex ();

				int indexPrev = SeriesLength - 1;

				// The check needs at least two bars, because the signal step reads index indexPrev
				// - 1. If SeriesLength is 0 or 1 nothing is written, and only the base handler
				// runs.
				if (indexPrev > 0)
				{
					#region initFSR1

					double
						priceIprev = SeriesMath.GetValue (
						provider,
						idSeries, indexPrev,
						FastPeriod,
						BuferMovingAverigesFSR3i_1),

						priceImin = SeriesMath.GetValue (
						provider,
						idSeries, indexPrev,
						SlowPeriod,
						BuferMovingAverigesMVDifFSR3i_1),

						buferValue = priceIprev - priceImin;

					// Series 0 is written first because the signal calculation below reads it back
					// from this indicator at indexPrev.
					SetData (
						indexPrev,
						0,
						buferValue);

					double
						buferMovingAverigesFSR3i_1;

					buferMovingAverigesFSR3i_1 = SeriesMath.GetValue (
						(IDataCacheAccessProvider)this,
						1,
						indexPrev - 1);

					double buferMovingAverigesFSR3 =
						SeriesMath.GetValue (
						(IDataCacheAccessProvider)this,
						0, indexPrev,
						SignalPeriod,
						buferMovingAverigesFSR3i_1);

					SetData (
						indexPrev,
						1,
						buferMovingAverigesFSR3);

					// The histogram is the fresh difference minus the fresh signal; for example,
					// 2.0 - 1.2 gives 0.8.
					SetData (
						indexPrev,
						2,
						buferValue - buferMovingAverigesFSR3);


					#endregion
				}

				#endregion
			}

			base.OnNewSeriesData (sender, timePoint);
		}



		/// <summary>
		/// Обрабатывает пришедшее извне событие окончания загрузки начальных данных.
		/// Запоминает отметки времени открытия и закрытия баров.
		/// Создает массивы-буфера.
		/// Пересчитывает кеш.
		/// Запоминает буфера на i-1
		/// Перегружено.
		/// </summary>
		/// <param name="sender">Ссылка на вызывающий объект.</param>
		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			lock (this)
			{
				#region подготовка

				IDataCacheAccessProvider provider = (IDataCacheAccessProvider)CheckDataProvider (sender, TextStore.ReadText2542x42 ());

				int idSeries = SourceSeries[0].getSeriesIndex ();

				int iLen = sender.SeriesLength;

				List<long>
					openTime = new List<long>(iLen),
					closeTime = new List<long>(iLen);

				List<double>
					buferValue = new List<double>(iLen),
					buferMovingAverigesFSR3 = new List<double>(iLen),
					buferMovingAverigesFSR3Log = new List<double>(iLen);

				#region МА6

				#region буфер

				RecalcArgs
					_recalculateArgsMA6 = new RecalcArgs (provider);

				_recalculateArgsMA6.SeriesIndex = idSeries;

				// The worker thread fills its own buffer while the slow average is computed below
				// on this thread over all iLen bars.
				SeparateThread.QueueUserWorkItem (
					new WaitCallback (MA6PreCalc),
					_recalculateArgsMA6);

				#endregion


				List<double>
					mp100OpenPriceBufer = new List<double>(iLen);

				SeriesMath.MovingAverage (
					provider,
					idSeries,
					0,
					iLen,
					SlowPeriod,
					mp100OpenPriceBufer,
					null,
					null);

				// Blocks until the worker signals completion; reading Bufer before this point
				// could find it unfilled.
				_recalculateArgsMA6.Complete.WaitOne ();

				List<double>
					mp100ClPriceBufer = _recalculateArgsMA6.Bufer;

				#endregion

				#region инициализация

				// This is the smoothing factor. For example, SignalPeriod 9 gives k = 2 / 10 =
				// 0.2.
				double
					k = 2.0 / (1.0 + SignalPeriod);

				#endregion

				#region расчет

				for (int i = 0; i < iLen; i++)
				{
					openTime.Add (provider.GetBarOpenTime (i));
					closeTime.Add (provider.GetBarCloseTime (i));

					// Each bar's difference is the worker buffer minus the slow-period buffer,
					// read at the same index, so both must hold at least iLen values.
					double
						buferValueLast =
						mp100ClPriceBufer[i] -
						mp100OpenPriceBufer[i];

					buferValue.Add (buferValueLast);

					#region СА на основе анализа

					double
						buferMovingAverigesFSR3Prev =
						SeriesMath.GetValue (buferMovingAverigesFSR3, buferMovingAverigesFSR3.Count - 1),
						bufer;

					// NaN is taken as "no previous signal value" (no bar yet, or an undefined
					// average). The signal is then seeded from a plain SignalPeriod average of the
					// differences collected so far.
					if (double.IsNaN (buferMovingAverigesFSR3Prev))
					{
						bufer = SeriesMath.MovingAverage (
							buferValue,
							buferValue.Count - 1,
							SignalPeriod);
					}
					else
					{
						// This is the exponential step. With a previous value of 1.0, a new
						// difference of 2.0 and k = 0.2, the result is 1.0 + 0.2 × 1.0 = 1.2.
						bufer =
							buferMovingAverigesFSR3Prev +
							k * (buferValueLast - buferMovingAverigesFSR3Prev);
					}

					buferMovingAverigesFSR3.Add (bufer);

					double
						buferLog =
						buferValueLast - bufer;
					buferMovingAverigesFSR3Log.Add (buferLog);

					#endregion
				}

				#region запоминаем буфера на i-1

				// The second-to-last values become the i-1 state that OnNewSeriesData uses for the
				// last bar. With fewer than two values, NaN is stored instead.
				if (mp100ClPriceBufer.Count > 1)
					BuferMovingAverigesFSR3i_1 =
						mp100ClPriceBufer[mp100ClPriceBufer.Count - 2];
				else
					BuferMovingAverigesFSR3i_1 = double.NaN;

				if (mp100OpenPriceBufer.Count > 1)
					BuferMovingAverigesMVDifFSR3i_1 =
						mp100OpenPriceBufer[mp100OpenPriceBufer.Count - 2];
				else
					BuferMovingAverigesMVDifFSR3i_1 = double.NaN;

				#endregion

				#endregion

				// All three lists and both time lists are built to the same length, iLen, so they
				// are handed over together in one call.
				SetSeries (
					new List<List<double>>()
					{
						buferValue,
						buferMovingAverigesFSR3,
						buferMovingAverigesFSR3Log
					},
					openTime,
					closeTime);
			}
			#endregion

			base.OnLoadingAccomplished (sender);
		}

		#endregion
	}
}
