using System;
using interfaces;
using core.utils;
using App.Collections;
using T = System.Double;

namespace core.components
{
    /// <summary>
    /// Расширенный класс абстрактного индикатора, основанного на сдвигах серий инструмента.
    /// </summary>
    public abstract class ExtendedAbstractIndicator : AbstractIndicator
    {
        #region Fields
        /// <summary>
        /// One bar shift per series. A series' value at bar i is read from base bar i minus its
        /// shift.
        /// </summary>
        private int[] shifts;
        private IDoubleArray maxData;
        private IDoubleArray minData;
        #endregion
        #region Methods

        protected ExtendedAbstractIndicator(int seriesCount, IDataCacheAccessControl dataCacheAccessControl) :
            this(seriesCount, 1, dataCacheAccessControl)
        {
        }

        protected ExtendedAbstractIndicator(int seriesCount, int seriesSourceCount, IDataCacheAccessControl dataCacheAccessControl) :
            base(seriesCount, seriesSourceCount, dataCacheAccessControl)
        {
            // This virtual call runs before any derived constructor body, so an override must not
            // depend on derived instance fields. Its array needs one entry per series. With the
            // default empty array, every shifts[index] access throws.
            this.shifts = CreateShifts();
            // These placeholder arrays are replaced by RecreateMinMaxDataArray once loading
            // completes.
            this.maxData = (IDoubleArray)Helper.CreateArray(typeof(T), 300000, false);
            this.minData = (IDoubleArray)Helper.CreateArray(typeof(T), 300000, false);
        }

        /// <summary>
        /// Создает массив сдвигов для данного индикатора.
        /// </summary>
        /// <returns>Возвращает массив смещений для данного индикатора.</returns>
        protected virtual int[] CreateShifts()
        {
            return new int[0];
        }

        /// <summary>
        /// Возвращает значение сдвига для указанной серии.
        /// </summary>
        /// <param name="index">Индекс серии.</param>
        /// <returns>Количество баров на которое была сдвинута указанная серия.</returns>
        public int GetShift(int index)
        {
            return shifts[index];
        }

        /// <summary>
        /// Выставляет значение сдвига для указанной серии.
        /// </summary>
        /// <param name="index">Индекс серии.</param>
        /// <param name="shift">Количество баров на которое требуется сдвинуть серию.</param>
        public void SetShift(int index, int shift)
        {
            shifts[index] = shift;
        }

        private void RecreateMinMaxDataArray()
        {
            // Starting from 0 means negative shifts never lower the bound. For shifts {3, -2, 5},
            // maxShift is 5.
            int maxShift = 0;

            for (int i = 0; i < shifts.Length; i++)
                maxShift = maxShift < shifts[i] ? shifts[i] : maxShift;

            // This covers bars pushed past the last real bar. With SeriesLength 100 and maxShift
            // 5, there are 105 entries (indices 0..104).
            int seriesLength = SeriesLength + maxShift;

            this.maxData = (IDoubleArray)Helper.CreateArray(typeof(T), 300000 + maxShift, false);
            this.minData = (IDoubleArray)Helper.CreateArray(typeof(T), 300000 + maxShift, false);

            // Entry i holds the min/max at bar index i, so the caches line up with shifted bar
            // indices.
            for (int i = 0; i < seriesLength; i++)
            {
                T min, max;
                Helper.GetMinMax(this, out min, out max, i);

                maxData.Add(max);
                minData.Add(min);
            }
        }

        /// <summary>
        /// Возвращает значение серии с указанным индексом.
        /// </summary>
        /// <param name="indexDateTime">Индекс бара в серии.</param>
        /// <param name="indexSeries">Индекс указанной серии.</param>
        /// <returns>Значение указаной серии.</returns>
        public override T GetSeriesValue(int indexDateTime, int indexSeries)
        {
            // With shift 3, bar 10 reads base bar 7. Near the start the base index can be
            // negative.
            return base.GetSeriesValue(indexDateTime - shifts[indexSeries], indexSeries);
        }

        /// <summary>
        /// Возвращает точное время бара по его индексу.
        /// </summary>
        /// <param name="indexDateTime">Индекс бара на временном ряду.</param>
        /// <returns>Время бара с указанным индексом.</returns>
        public override DateTime GetSeriesDateTime(int indexDateTime)
        {
            // Negative indices yield DateTime.MinValue. Indices at or past SeriesLength get an
            // extrapolated future open time.
            if (indexDateTime >= 0)
                return new DateTime(GetBarOpenTime(indexDateTime));
            return DateTime.MinValue;
        }

        /// <summary>
        /// Возвращает значение серии для бара, содержащего указанное время.
        /// Для времени после последнего бара используется индекс будущего бара.
        /// </summary>
        /// <param name="dateTime">Время, для которого ищется бар.</param>
        /// <param name="indexSeries">Индекс требуемого временного ряда.</param>
        /// <returns>Значение серии с указанным индексом.</returns>
        public override double GetSeriesValue(DateTime dateTime, int indexSeries)
        {
            int seriesLength = SeriesLength;
            if (seriesLength > 0)
            {
                long lastBarTime = GetBarOpenTime(seriesLength - 1);
                long userTime = dateTime.Ticks;

                // Times inside the loaded history resolve through the base lookup, aligned left.
                if (userTime <= lastBarTime)
                {
                    DateTime dt = dateTime;
                    int index = base.GetIndexOfDateTime(ref dt, true);
                    return GetSeriesValue(index, indexSeries);
                }
                else if (userTime > lastBarTime)
                {
                    // Past the last bar, the index is extrapolated. With SeriesLength 100 and 3
                    // bars between the last open time and dateTime, the index is 102, where a
                    // shifted series can still have a value.
                    int shift = seriesLength - 1;
                    shift += Placeholder.GetBarsCountBetweenTicks(
                        lastBarTime, userTime, this.Period, this.TimeZone);
                    return GetSeriesValue(shift, indexSeries);
                }
            }

            // Returned when there are no bars.
            return Double.NaN;
        }

        public override int GetIndexOfDateTime(ref DateTime dateTime, bool alignLeft)
        {
            int seriesLength = SeriesLength;
            if (seriesLength > 0)
            {
                long lastBarTime = GetBarOpenTime(seriesLength - 1);
                long userTime = dateTime.Ticks;

                if (userTime <= lastBarTime)
                    return base.GetIndexOfDateTime(ref dateTime, alignLeft);
                else if (userTime > lastBarTime)
                {
                    int shift = seriesLength - 1;
                    shift += Placeholder.GetBarsCountBetweenTicks(
                        lastBarTime, userTime, this.Period, this.TimeZone);

                    // alignLeft returns the bar containing the time. Otherwise it returns the
                    // following bar.
                    if (alignLeft)
                        return shift;
                    return shift + 1;
                }
            }

            // -1 means there are no bars.
            return -1;
        }

        /// <summary>
        /// Возвращает последнее значение из серии с указанным индексом.
        /// </summary>
        /// <param name="indexSeries">Индекс серии.</param>
        /// <param name="indexDateTime">Индекс бара последнего значения с учетом сдвига серии.</param>
        /// <returns>Последнее значение из указанной серии. 
        /// Если указанная серия пуста, возвращается Double.NaN.</returns>
        public override T GetLastSeriesValue(int indexSeries, out int indexDateTime)
        {
            // The shift is read before the empty check, so an out-of-range indexSeries throws even
            // on an empty series.
            int shift = shifts[indexSeries];

            int seriesLength = SeriesLength;
            if (seriesLength > 0)
            {
                int index;
                T value = base.GetLastSeriesValue(indexSeries, out index);
                // The result is reported in shifted coordinates: base index 99 with shift 3 gives
                // 102.
                indexDateTime = index + shift;
                return value;
            }

            indexDateTime = -1;
            return Double.NaN;
        }

        /// <summary>
        /// Возвращает минимальное и максимальное значения для данного временного ряда.
        /// </summary>
        /// <param name="min">Минимальное значение.</param>
        /// <param name="max">Максимальное значение.</param>
        /// <param name="from">Начало ряда.</param>
        /// <param name="count">Количество анализируемых баров.</param>
        public override void GetMinMax(out T min, out T max, int from, int count)
        {
            // This reads the cached arrays and does not rescan the series. Bars added after
            // loading hold NaN until the next rebuild.
            Helper.GetMinMax(minData, maxData, out min, out max, from, count);
        }

        /// <summary>
        /// Возвращает минимальное и максимальное значения для данного временного ряда;
        /// максимальное значение объёма всегда равно 0.
        /// </summary>
        /// <param name="min">Минимальное значение цены.</param>
        /// <param name="max">Максимальное значение цены.</param>
        /// <param name="maxVolume">Максимальное значение объёма.</param>
        /// <param name="from">Начало ряда.</param>
        /// <param name="count">Количество анализируемых баров.</param>
        public override void GetMinMax(out T min, out T max, out T maxVolume, int from, int count)
        {
            // An indicator has no volume, so it is reported as 0.
            maxVolume = 0;
            GetMinMax(out min, out max, from, count);
        }

        /// <summary>
        /// Возвращает минимальное и максимальное значения для серии с указанным индексом.
        /// </summary>
        /// <param name="min">Минимальное значение.</param>
        /// <param name="max">Максимальное значение.</param>
        /// <param name="from">Начало ряда.</param>
        /// <param name="count">Количество анализируемых баров.</param>
        /// <param name="indexSeries">Индекс указанной серии.</param>
        public override void GetMinMax(out T min, out T max, int from, int count, int indexSeries)
        {
            int shift = shifts[indexSeries];
            // from is moved back into base coordinates, and count is unchanged.
            base.GetMinMax(out min, out max, from - shift, count, indexSeries);
        }

        public override long GetBarOpenTime(int index)
        {
            int seriesLength = SeriesLength;
            if (seriesLength > 0)
            {
                if (index < seriesLength)
                    return base.GetBarOpenTime(index);
                long lastTime = base.GetBarOpenTime(seriesLength - 1);
                // Future bars are stepped from the last open time. index == seriesLength is 1 bar
                // ahead.
                return HistoryAssembler.GetOpenFutureTime(lastTime, this.TimeZone, this.Period, index - seriesLength + 1);
            }
            // With no bars this is 0 ticks, which GetSeriesDateTime turns into DateTime.MinValue.
            return 0;
        }

        public override long GetBarCloseTime(int index)
        {
            int seriesLength = SeriesLength;
            if (seriesLength > 0)
            {
                if (index < seriesLength)
                    return base.GetBarCloseTime(index);
                long lastTime = base.GetBarOpenTime(seriesLength - 1);
                // Close times of future bars are also derived from the last open time.
                return HistoryAssembler.GetCloseFutureTime(lastTime, this.TimeZone, this.Period, index - seriesLength + 1);
            }
            return 0;
        }

        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            // NaN slots are appended before base processing, so each new bar keeps a slot in both
            // caches.
            maxData.Add(Double.NaN);
            minData.Add(Double.NaN);

            base.OnNextBar(sender);
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            // The base runs first so SeriesLength and series values are final before the caches
            // are rebuilt.
            base.OnLoadingAccomplished(sender);

            RecreateMinMaxDataArray();
        }
        
        #endregion
    }
}
