/*
 * Computes a five-series Ichimoku-style indicator from one data provider and defines two settings
 * classes that expose integer parameters through paired get and set methods. Series 0, 1 and 3
 * hold the values GetMidPrice returns over _period, _fastMa and _slowMa bars. Series 2 is the
 * average of series 0 and 1, and series 4 copies a price series from the provider. After loading,
 * four calculations run on worker threads and their buffers are combined into the cache; each
 * later data point recalculates only the last bar. Settings changes, incremental updates and the
 * full reload all lock the indicator instance, so they never overlap.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using controls.settings;
using core.components;
using interfaces;
using interfaces.settings;
using utils;
using utils.settings;

namespace Indicators
{
	partial class IchimokuIndicator : ExtendedAbstractIndicator
	{
        /// <summary>
        /// Only BandSettings is accepted; the Settings setter silently ignores any other type.
        /// </summary>
        public override bool CheckSettings(ICloneable settings)
        {
            return settings is BandSettings;
        }

        public override ICloneable Settings
        {
            set
            {
                BandSettings s;
                // A value that is not BandSettings leaves the parameters unchanged and triggers no
                // recalculation.
                if ((s= value as BandSettings) != null)
                {
                    // Taking the same lock as both calculation paths means a calculation never
                    // sees _period, _fastMa and _slowMa from two different settings objects.
                    lock (this)
                    {
                        SetDataProvider(0, s.getDataProviderName());
                        Signature = s.getSignature();
                        _period = s.Period;
                        _fastMa = s.FastMa;
                        _slowMa = s.SlowMa;
                        // The shift depends on _fastMa, so one setting moves both the kijun window
                        // and the offsets. With the default of 26, series 2 and 3 shift by 26 and
                        // series 4 shifts by -26.
                        SetShift(2, _fastMa);
                        SetShift(3, _fastMa);
                        SetShift(4, -_fastMa);
                    }
                    // Recalculate is called after the lock is released.
                    Recalculate();
                }
            }
            get
            {
                // Each read builds a new BandSettings from the current fields, so edits to the
                // returned object take effect only when it is assigned back through the setter.
                BandSettings s = new BandSettings();
                s.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                s.setSignature(Signature);
                s.Period = _period;
                s.FastMa = _fastMa;
                s.SlowMa = _slowMa;

                return s;
            }
        }
        public override string ToString()
        {
            // The title is built as prefix, period, separator, fast value, separator, slow value
            // and then the signature; for example, with the defaults it contains 9, 26 and 52 in
            // that order.
            return TextStore.ReadTitlePrefix() + _period + TextStore.ReadText4448x2() + _fastMa + TextStore.ReadText4448x2() + _slowMa + GetSignature();
        }
        public override string Description
        {
            get { return TextStore.ReadDescription(); }
        }
        /// <summary>
        /// Description and name return the same text for indices 0 to 4, and an empty string for
        /// any other index.
        /// </summary>
        public override string GetSeriesDescr(int indexSeries)
        {
            switch (indexSeries)
            {
                case 0 :
                    return TextStore.ReadTenkanName();
                case 1 :
                    return TextStore.ReadKijunName();
                case 2:
                    return TextStore.ReadSenkouAName();
                case 3:
                    return TextStore.ReadSenkouBName();
                case 4:
                    return TextStore.ReadChikouName();
                default :
                    return "";
            }
        }
        public override string GetSeriesName(int indexSeries)
        {
            switch (indexSeries)
            {
                case 0:
                    return TextStore.ReadTenkanName();
                case 1:
                    return TextStore.ReadKijunName();
                case 2:
                    return TextStore.ReadSenkouAName();
                case 3 :
                    return TextStore.ReadSenkouBName();
                case 4 :
                    return TextStore.ReadChikouName();
                default :
                    return "";
            }
        }
        /// <summary>
        /// Returns the short names in the same index order, with an empty string outside 0 to 4.
        /// </summary>
        public override string GetSeriesShortName(int indexSeries)
        {
            switch (indexSeries)
            {
                case 0:
                    return TextStore.ReadTenkanShortName();
                case 1:
                    return TextStore.ReadKijunShortName();
                case 2:
                    return TextStore.ReadSenkouAShortName();
                case 3:
                    return TextStore.ReadSenkouBShortName();
                case 4 :
                    return TextStore.ReadChikouShortName();
                default :
                    return "";
            }
        }
        public override int GetSeriesStyle(int indexSeries)
        {
            // Only series 2 gets style 6; all other series use style 0.
            return indexSeries == 2 ? 6 : 0;
        }
        public override string Name
        {
            get { return TextStore.ReadIndicatorName(); }
        }
        /// <summary>
        /// These defaults stay in effect until a BandSettings is applied through Settings.
        /// </summary>
        private int _period = 9;
        private int _fastMa = 26, _slowMa = 52;

        /// <summary>
        /// Конструктор. 
        /// </summary>
        internal IchimokuIndicator(IDataCacheAccessControl owner) : base(5, owner)
        {

        }

        /// <summary>
        /// Пересчет одной точки значения.
        /// </summary>
        /// <param name="sender">Источник данных.</param>
        /// <param name="timePoint"></param>
        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            // получим данные для вычисления
            lock (this)
            {
                // The provider returned by CheckDataProvider is cast before it is used for reads.
                IDataCacheAccessProvider dp = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());
                // определение с чего начинать расчет (если индикатор учитывает сдвиг на сторону по горизонтали)
                int ofs = SeriesLength - 1;
                // Only the newest point, at index SeriesLength - 1, is computed here; earlier
                // points keep their cached values.
                double tenkan = GetMidPrice(dp, ofs, _period);
                SetData(ofs, 0, tenkan);
                double kijun = GetMidPrice(dp, ofs, _fastMa);
                SetData(ofs, 1, kijun);
                // расчет
                if (double.IsNaN(tenkan) || double.IsNaN(kijun))
                {
                    // If either window yields NaN, series 2 also becomes NaN for this bar.
                    SetData(ofs, 2, double.NaN);
                }
                else
                {
                    // Both branches equal (tenkan + kijun) / 2. For example, tenkan 10 and kijun
                    // 14 give (14 - 10) / 2 + 10 = 12.
                    SetData(ofs, 2, tenkan > kijun ? (tenkan - kijun)/2 + kijun : (kijun - tenkan)/2+tenkan);
                }
                SetData(ofs, 3, GetMidPrice(dp, ofs, _slowMa));
                // When the provider's data type is Open, the value is read from provider series 1;
                // otherwise the data type's integer value selects the series.
                SetData(ofs, 4, dp.DataType == DataType.Open ? dp.GetSeriesValue(ofs, 1) : dp.GetSeriesValue(ofs, (int)dp.DataType));
            }
            // The base notification runs after the lock is released.
            base.OnNewSeriesData(sender, timePoint);
        }
        /// <summary>
        /// Занесение данных индикатора в кеш.
        /// </summary>
        /// <param name="sender">Источник данных (его кеш).</param>
        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider dp = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());
                // The bar count comes from sender, while the values are read through dp; each
                // worker buffer must hold at least this many entries.
                int length = sender.SeriesLength;
                List<long> op = new List<long>(length);
                List<long> cl = new List<long>(length);
                List<double> chink = new List<double>(length);
                // запуск расчета
                RecalcArgs t = new RecalcArgs(dp);
                // Each calculation gets its own RecalcArgs, so the four workers write to separate
                // Bufer lists and Complete events.
                SeparateThread.QueueUserWorkItem(new WaitCallback(CalcTenkan), t);
                RecalcArgs t1 = new RecalcArgs(dp);
                SeparateThread.QueueUserWorkItem(new WaitCallback(CalcKijun), t1);
                RecalcArgs t2 = new RecalcArgs(dp);
                SeparateThread.QueueUserWorkItem(new WaitCallback(CalcSenkou), t2);
                RecalcArgs t3 = new RecalcArgs(dp);
                SeparateThread.QueueUserWorkItem(new WaitCallback(CalcClose), t3);

                // The Bufer lists are read only after all four Complete events are signalled. The
                // lock stays held during the wait, so settings changes and incremental updates
                // block until the reload finishes.
                t.Complete.WaitOne();
                t1.Complete.WaitOne();
                t2.Complete.WaitOne();
                t3.Complete.WaitOne();
                List<double> tenkan = t.Bufer, kijun = t1.Bufer;
                for (int i = 0; i < length; i++)
                {
                    op.Add(dp.GetBarOpenTime(i));
                    cl.Add(dp.GetBarCloseTime(i));
                    // For the first _fastMa bars (26 by default) series 2 is NaN; from that bar on
                    // it is the average of the tenkan and kijun buffer values.
                    chink.Add(i >= _fastMa ? ( tenkan[i] > kijun[i] ? (tenkan[i] - kijun[i])/2 + kijun[i] : (kijun[i] - tenkan[i])/2 + tenkan[i]) : double.NaN);
                }
                // The list order sets the series indices: tenkan 0, kijun 1, average 2, CalcSenkou
                // 3 and CalcClose 4, matching the names returned by GetSeriesName.
                List<List<double>> buf = new List<List<double>> {t.Bufer, t1.Bufer, chink, t2.Bufer, t3.Bufer};
                SetSeries(buf, op, cl);

                
            }
            // The base handler runs only after the new series are stored and the lock is released.
            base.OnLoadingAccomplished(sender);
        }
	}
	/// <summary>
	/// Конфигуратор
	/// </summary>
	[SettingsAttribute("lta050", typeof(MomentumSettings)), ClassConverterAttribute("lta050", typeof(MomentumSettings))]
	[TabPageAttribute("lta001", "lta001")]
	class MomentumSettings : SingleSerieSettings
	{
		/// <summary>
		/// The copy gets all five integer fields, plus the cloned DataProvider when one is set or
		/// null when it is not.
		/// </summary>
		public override object Clone()
		{
			MomentumSettings res = new MomentumSettings();
			res.DataProvider = DataProvider == null ? null : (SeriesObject)DataProvider.Clone();
			res.Signature = Signature;
            res._fastPeriod = _fastPeriod;
            res._period = _period;
            res._slowPeriod = _slowPeriod;
            res._fastMa = _fastMa;
            res._line = _line;
			return res;
		}

		#region VariantTypeConverter
		/// <summary>
		/// Offers two choices that map to the integer values 0 and 1; the mode setting below uses
		/// them.
		/// </summary>
		private class OptionConverter : VariantTypeConverter
		{
			public override string[] Keys
			{
				get
				{
					string[] keys = new string[2];
					keys[0] = TextStore.ReadFirstOptionText();
					keys[1] = TextStore.ReadText5190x12();
					return keys;
				}
			}
			public override object[] Values
			{
				get
				{
					object[] values = new object[2];
					values[0] = 0;
					values[1] = 1;
					return values;
				}
			}
		}
		#endregion

        /// <summary>
        /// _fastPeriod and _slowPeriod start at 0, while _period and _fastMa default to 10 and 30.
        /// </summary>
        private int _line = 0;
        private int _fastPeriod, _slowPeriod;
		 private int _period = 10, _fastMa = 30;

		/// <summary>
		/// Each setting is a pair of methods that share one XmlValueCoverter key, with the reader
		/// tagged 1 and the writer tagged 2. This pair stores _period under the fast-period key.
		/// </summary>
		[LocalizedDisplayName(10, "ind.fastPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.fastPeriod", typeof(int), 1)]
		public int alk() { return _period; }

		[XmlValueCoverter("ind.fastPeriod", typeof(int), 2)]
		public void alk(int value) { _period = value; }

		/// <summary>
		/// This pair stores _fastPeriod under the fast-method key.
		/// </summary>
		[LocalizedDisplayName(11, "ind.fastMethod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.fastMethod", typeof(int), 1)]
		public int all() { return _fastPeriod; }

		[XmlValueCoverter("ind.fastMethod", typeof(int), 2)]
		public void all(int value) { _fastPeriod = value; }

		/// <summary>
		/// This pair stores _fastMa under the slow-period key.
		/// </summary>
		[LocalizedDisplayName(12, "ind.slowPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.slowPeriod", typeof(int), 1)]
		public int alm() { return _fastMa; }

		[XmlValueCoverter("ind.slowPeriod", typeof(int), 2)]
		public void alm(int value) { _fastMa = value; }

		/// <summary>
		/// This pair stores _slowPeriod under the slow-method key.
		/// </summary>
		[LocalizedDisplayName(13, "ind.slowMethod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.slowMethod", typeof(int), 1)]
		public int aln() { return _slowPeriod; }

		[XmlValueCoverter("ind.slowMethod", typeof(int), 2)]
		public void aln(int value) { _slowPeriod = value; }

		/// <summary>
		/// The mode is shown through OptionConverter, so it is restricted to 0 or 1; alj is its
		/// writer.
		/// </summary>
		[LocalizedDisplayName(14, "ind.mode")]
		[LocalizedCategory(2, "lta001")]
		[TypeConverterWrapper(typeof(OptionConverter))]
		[XmlValueCoverter("ind.mode", typeof(int), 1)]
		public int ali() { return _line; }

		[XmlValueCoverter("ind.mode", typeof(int), 2)]
		public void alj(int value) { _line = value; }
	}

    /// <summary>
    /// Конфигуратор
    /// </summary>
    [ClassConverterAttribute("lta053", typeof(LevelSettings3))]
    [SettingsAttribute("lta053", typeof(LevelSettings3))]
[TabPageAttribute("lta001", "lta001")]
    class LevelSettings3 : SingleSerieSettings
    {
        /// <summary>
        /// The copy gets all four level fields, plus the cloned DataProvider or null.
        /// </summary>
        public override object Clone()
        {
            LevelSettings3 res = new LevelSettings3();
            res.DataProvider = DataProvider == null ? null : (SeriesObject)DataProvider.Clone();
            res.Signature = Signature;
            res._chink = _chink;
            res._medi = _medi;
            res._senkou2 = _senkou2;
            res._senkou1 = _senkou1;

            return res;
        }

        /// <summary>
        /// Defaults are 50 for the middle level, 70 for the upper, 30 for the lower and 25 for the
        /// period.
        /// </summary>
        private int _medi = 50;
        private int _senkou1 = 70, _senkou2 = 25, _chink = 30;

        /// <summary>
        /// The period key reads and writes _senkou2.
        /// </summary>
        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int als() { return _senkou2; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void alt(int value) { _senkou2 = value; }

        /// <summary>
        /// The upper-level key reads and writes _senkou1.
        /// </summary>
        [LocalizedDisplayName(11, "ind.upperLevel")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.upperLevel", typeof(int), 1)]
        public int alu() { return _senkou1; }

        [XmlValueCoverter("ind.upperLevel", typeof(int), 2)]
        public void alv(int value) { _senkou1 = value; }

        /// <summary>
        /// The middle-level key reads and writes _medi.
        /// </summary>
        [LocalizedDisplayName(12, "ind.middleLevel")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.middleLevel", typeof(int), 1)]
        public int alw() { return _medi; }

        [XmlValueCoverter("ind.middleLevel", typeof(int), 2)]
        public void alx(int value) { _medi = value; }

        /// <summary>
        /// The lower-level key reads and writes _chink.
        /// </summary>
        [LocalizedDisplayName(13, "ind.lowerLevel")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.lowerLevel", typeof(int), 1)]
        public int aly() { return _chink; }

        [XmlValueCoverter("ind.lowerLevel", typeof(int), 2)]
        public void alz(int value) { _chink = value; }
    }
}
