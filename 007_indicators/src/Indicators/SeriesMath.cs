/*
 * Computes indicator values over price series: values at a bar, rolling sums, moving averages of
 * several methods, an adaptive average, Aroon, a vertical horizontal filter and an
 * autocorrelation. Most entries wrap their input (a provider series, an IDataVector, an
 * IDoubleArray or a list) in the private Source adapter, so the shared calculations read one
 * interface that gives NaN outside the series. Single-value methods take the previous result from
 * the caller for recursive averages. Loop methods keep that value themselves, starting each call
 * from NaN so that the first complete window seeds the average with a simple mean. Loops append to
 * the caller's buffer in index order, so any values already in the buffer stay in front.
 */
using System;
using System.Collections.Generic;
using core.utils;
using interfaces;

namespace Indicators
{
    /// <summary>
    /// Series arithmetic of the indicators: values at an index, sums, moving averages
    /// (the single values and the loops that fill a buffer), on a data provider's series,
    /// an IDataVector, an IDoubleArray or a list. The averages are those of core.utils.MathHelper.
    /// A loop runs from <c>from</c> up to <c>to</c> (excluded) and appends to its buffer
    /// (and to the time lists when they are given and the source has times).
    /// Moving average methods: 0 SMA, 1 EMA, 2 SMMA, 3 WMA, 4 TMA, 8 Wilder (WWMA); others give the value itself.
    /// </summary>
    class SeriesMath
    {
        /// <summary>
        /// Method codes read by the maMethod parameters; Average switches on them, and any other
        /// code gives the plain value at the index.
        /// </summary>
        internal const int SMA = 0;
        internal const int EMA = 1;
        internal const int SMMA = 2;
        internal const int WMA = 3;
        internal const int TMA = 4;
        /// <summary>
        /// Wilder's code is 8, not 5, so codes 5 to 7 fall into the default branch of Average.
        /// </summary>
        internal const int WWMA = 8;

        #region Sources

        /// <summary>
        /// One source of values: a provider series, a vector, an array or a list.
        /// </summary>
        private sealed class Source : IDataVector
        {
            /// <summary>
            /// Each constructor sets one of these; the members test provider first, then vector,
            /// then array, and fall back to the list.
            /// </summary>
            private readonly IDataCacheAccessProvider provider;
            private readonly int seriesIndex;
            private readonly IDataVector vector;
            private readonly IDoubleArray array;
            private readonly List<double> list;

            /// <summary>
            /// seriesIndex picks the provider series that GetValue reads, while bar times come from
            /// the provider whatever series is chosen.
            /// </summary>
            internal Source(IDataCacheAccessProvider provider, int seriesIndex)
            {
                this.provider = provider;
                this.seriesIndex = seriesIndex;
            }

            internal Source(IDataVector vector)
            {
                this.vector = vector;
            }

            internal Source(IDoubleArray array)
            {
                this.array = array;
            }

            internal Source(List<double> list)
            {
                this.list = list;
            }

            /// <summary>
            /// Length used by GetValue's range check; a provider reports one SeriesLength for all
            /// of its series.
            /// </summary>
            public int Count
            {
                get
                {
                    if (provider != null)
                        return provider.SeriesLength;
                    if (vector != null)
                        return vector.Count;
                    if (array != null)
                        return array.Count;
                    return list.Count;
                }
            }

            /// <summary>
            /// Out-of-range indexes give NaN instead of throwing, which lets the window checks and
            /// the loops start before the first complete window.
            /// </summary>
            public double GetValue(int index)
            {
                if (index < 0 || index >= Count)
                    return double.NaN;
                if (provider != null)
                    return provider.GetSeriesValue(index, seriesIndex);
                if (vector != null)
                    return vector.GetValue(index);
                if (array != null)
                    return array[index];
                return list[index];
            }

            /// <summary>
            /// Array and list sources carry no times and report 0.
            /// </summary>
            public long GetOpenTime(int index)
            {
                if (provider != null)
                    return provider.GetBarOpenTime(index);
                return vector != null ? vector.GetOpenTime(index) : 0;
            }

            public long GetCloseTime(int index)
            {
                if (provider != null)
                    return provider.GetBarCloseTime(index);
                return vector != null ? vector.GetCloseTime(index) : 0;
            }

            /// <summary>
            /// Appends only when both lists are given; array and list sources append nothing, so
            /// for them the time lists stay shorter than the value buffer.
            /// </summary>
            public void AddOpenCloseTime(int index, List<long> openTimeSeries, List<long> closeTimeSeries)
            {
                if (openTimeSeries == null || closeTimeSeries == null)
                    return;
                if (provider != null)
                {
                    openTimeSeries.Add(provider.GetBarOpenTime(index));
                    closeTimeSeries.Add(provider.GetBarCloseTime(index));
                }
                else if (vector != null)
                    vector.AddOpenCloseTime(index, openTimeSeries, closeTimeSeries);
            }
        }

        /// <summary>
        /// True only when the whole window of count values ending at index lies inside the source
        /// and none is NaN; index 4 with count 3 checks 2, 3 and 4. A count below 1 or a window
        /// reaching before 0 fails, and this is how the calculations below turn an incomplete
        /// window into NaN.
        /// </summary>
        private static bool HasValues(IDataVector source, int index, int count)
        {
            if (count < 1 || index - count + 1 < 0 || index >= source.Count)
                return false;
            for (int i = index - count + 1; i <= index; i++)
                if (double.IsNaN(source.GetValue(i)))
                    return false;
            return true;
        }

        #endregion

        #region Core calculations

        /// <summary>
        /// Rolling sum of the period values ending at index, or NaN while any of them is missing.
        /// </summary>
        private static double SumOf(IDataVector source, int index, int period)
        {
            if (!HasValues(source, index, period))
                return double.NaN;
            return MathHelper.Sum(source, index, period);
        }

        /// <summary>
        /// The NaN guard runs before MathHelper, so the helper only sees complete windows; the same
        /// holds for the weighted average below.
        /// </summary>
        private static double SimpleAverage(IDataVector source, int index, int period)
        {
            if (!HasValues(source, index, period))
                return double.NaN;
            return MathHelper.SMA(source, index, period);
        }

        private static double WeightedAverageOf(IDataVector source, int index, int period)
        {
            if (!HasValues(source, index, period))
                return double.NaN;
            return MathHelper.WMA(source, index, period);
        }

        /// <summary>
        /// Moving average of the given method at <c>index</c>; a recursive average starts from the simple
        /// average of the period when the previous value is not known.
        /// </summary>
        private static double Average(IDataVector source, int index, int period, int method, double prevValue)
        {
            // A period of 0 or less is treated as 1, a window of the single bar at index.
            if (period < 1)
                period = 1;
            switch (method)
            {
                case SMA:
                    return SimpleAverage(source, index, period);
                case WMA:
                    return WeightedAverageOf(source, index, period);
                case TMA:
                    // The triangular average checks period + 1 values ending at index, one more
                    // than the other methods.
                    if (!HasValues(source, index, period + 1))
                        return double.NaN;
                    return MathHelper.TMA(source, index, period);
                case EMA:
                case SMMA:
                case WWMA:
                    // Without a usable previous result (NaN or infinite) the recursive methods
                    // seed with the simple average of the period, itself NaN until the window is
                    // complete.
                    if (double.IsNaN(prevValue) || double.IsInfinity(prevValue))
                        return SimpleAverage(source, index, period);
                    // A missing current value repeats the previous result, so a single gap in the
                    // series does not break the chain of a recursive average.
                    if (double.IsNaN(source.GetValue(index)))
                        return prevValue;
                    if (method == EMA)
                        return MathHelper.EMA(source, index, period, prevValue);
                    if (method == SMMA)
                        return MathHelper.SMMA(source, index, period, prevValue);
                    return MathHelper.WWMA(source, index, period, prevValue);
                // Unknown method codes give the source value at index unchanged.
                default:
                    return source.GetValue(index);
            }
        }

        /// <summary>
        /// prevValue starts as NaN on each call. With period 3 and from 0, the recursive methods
        /// give NaN at bars 0 and 1, the simple average of bars 0..2 at bar 2, and from bar 3 on
        /// they smooth each value from the previous result. Every result, NaN included, becomes the
        /// next prevValue, so a NaN result makes the next bar seed again; the non-recursive methods
        /// ignore it.
        /// </summary>
        private static void Averages(Source source, int from, int to, int period, int method,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            double prevValue = double.NaN;
            for (int i = from; i < to; i++)
            {
                double value = Average(source, i, period, method, prevValue);
                buffer.Add(value);
                prevValue = value;
                // Times are appended per bar after the value, keeping the time lists aligned with
                // buffer for sources that carry times.
                source.AddOpenCloseTime(i, openTimeLine, closeTimeLine);
            }
        }

        /// <summary>
        /// One rolling sum per bar, NaN until the period values ending at that bar are all defined.
        /// </summary>
        private static void Sums(Source source, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            for (int i = from; i < to; i++)
            {
                buffer.Add(SumOf(source, i, period));
                source.AddOpenCloseTime(i, openTimeLine, closeTimeLine);
            }
        }

        /// <summary>
        /// Kaufman's adaptive average: the smoothing constant moves between the fast and the slow one
        /// with the efficiency ratio of the last <c>effectivePeriod</c> changes.
        /// </summary>
        private static double AdaptiveAverage(IDataVector source, int index, int fastPeriod, int slowPeriod, int effectivePeriod, double prevValue)
        {
            // Needs effectivePeriod + 1 defined values, because the efficiency ratio compares
            // index with index - effectivePeriod.
            if (effectivePeriod < 1 || !HasValues(source, index, effectivePeriod + 1))
                return double.NaN;
            double value = source.GetValue(index);
            // Without a previous result, the value of the bar before index serves as the starting
            // point.
            if (double.IsNaN(prevValue))
                prevValue = source.GetValue(index - 1);
            // Net move over the window, from the bar effectivePeriod back to index.
            double change = Math.Abs(value - source.GetValue(index - effectivePeriod));
            double volatility = 0;
            // Sum of the absolute bar-to-bar steps in the window: for 10, 12, 11, 13 with
            // effectivePeriod 3 it is 2 + 1 + 2 = 5, while the net move is 3.
            for (int i = index - effectivePeriod + 1; i <= index; i++)
                volatility += Math.Abs(source.GetValue(i) - source.GetValue(i - 1));
            // The net move never exceeds the summed steps, so ratio lies between 0 and 1; a flat
            // window has no steps, gives 0 and so uses the slow constant.
            double ratio = volatility > 0 ? change / volatility : 0;
            double fast = 2.0 / (fastPeriod + 1);
            double slow = 2.0 / (slowPeriod + 1);
            // The constant is blended by the ratio and then squared. With fast 2 and slow 30, fast
            // is 2/3 and slow is 2/31, so ratio 1 gives about 0.444 and ratio 0 about 0.0042: a
            // trending window follows price far faster than a choppy one.
            double constant = ratio * (fast - slow) + slow;
            constant *= constant;
            // Moves the previous result by the constant's share of the distance to the current
            // value.
            return prevValue + constant * (value - prevValue);
        }

        /// <summary>
        /// Autocorrelation of the last <c>period</c> values with themselves <c>lag</c> bars before;
        /// the previous value when it is not defined (no spread).
        /// </summary>
        private static double Autocorrelation(IDataVector source, int index, int period, int lag, double prevValue)
        {
            // Negative lags are mirrored, so lag -2 gives the same result as lag 2.
            if (lag < 0)
                lag = -lag;
            // First bar of the pairs. With index 10, period 5 and lag 1 it is 7, pairing bars
            // 7..10 with 6..9; the lagged values then stay inside the window of period values
            // checked below.
            int first = index - period + 1 + lag;
            // Needs at least two values, a lag below the period so that at least one pair remains,
            // and a complete window without NaN.
            if (period < 2 || lag >= period || !HasValues(source, index, period))
                return double.NaN;
            // Number of pairs, equal to period - lag.
            int count = index - first + 1;
            double mean1 = 0, mean2 = 0;
            for (int i = first; i <= index; i++)
            {
                mean1 += source.GetValue(i);
                mean2 += source.GetValue(i - lag);
            }
            mean1 /= count;
            mean2 /= count;
            double covariance = 0, variance1 = 0, variance2 = 0;
            // A second pass over the deviations from the two means gives the Pearson correlation,
            // which lies between -1 and 1.
            for (int i = first; i <= index; i++)
            {
                double d1 = source.GetValue(i) - mean1;
                double d2 = source.GetValue(i - lag) - mean2;
                covariance += d1 * d2;
                variance1 += d1 * d1;
                variance2 += d2 * d2;
            }
            // When either side has no spread, as in a constant window, the correlation is
            // undefined and the caller's previous value comes back instead; inside a loop that is
            // NaN on its first bar.
            if (variance1 > 0 && variance2 > 0)
                return covariance / Math.Sqrt(variance1 * variance2);
            return prevValue;
        }

        #endregion

        #region Values at an index

        /// <summary>Value of a provider series at an index, NaN outside the series.</summary>
        internal static double ov(IDataCacheAccessProvider dataProvider, int seriesIndex, int index)
        {
            return SeriesObject.GetSeriesValue(dataProvider, seriesIndex, index);
        }

        /// <summary>
        /// The array, list and vector overloads share Source's range check, so any index outside 0
        /// to Count - 1 gives NaN.
        /// </summary>
        internal static double ov(IDoubleArray dataArray, int index)
        {
            return new Source(dataArray).GetValue(index);
        }

        internal static double ov(List<double> dataList, int index)
        {
            return new Source(dataList).GetValue(index);
        }

        internal static double ov(IDataVector dataVector, int index)
        {
            return new Source(dataVector).GetValue(index);
        }

        /// <summary>Value at the index, then steps the index one bar back.</summary>
        internal static double ov(IDataCacheAccessProvider dataProvider, int seriesIndex, ref int index)
        {
            // The value is read before the decrement, so repeated calls read index, index - 1 and
            // so on; the index moves even when the value is NaN.
            double value = SeriesObject.GetSeriesValue(dataProvider, seriesIndex, index);
            index--;
            return value;
        }

        /// <summary>Typical price of a bar: (high + low + close) / 3.</summary>
        internal static double ov(IDataCacheAccessProvider dataProvider, int index)
        {
            // GetMinMax over one bar fills the bar's low and high, and the close comes from the
            // series that CloseIndex picks; high 12, low 9 and close 10.5 give 31.5 / 3 = 10.5.
            double min, max;
            dataProvider.GetMinMax(out min, out max, index, 1);
            return (max + min + dataProvider.GetSeriesValue(index, CloseIndex(dataProvider))) / 3;
        }

        /// <summary>
        /// Calc, Calculate, Approximate, MovingAverage, GetValue, GetElement, ValueAt, GetClose and
        /// GetMedian in this region give the same result as the matching ov overload; GetClose and
        /// GetMedian read whichever series seriesIndex names.
        /// </summary>
        internal static double Calc(IDataCacheAccessProvider dataProvider, int seriesIndex, int index)
        {
            return ov(dataProvider, seriesIndex, index);
        }

        internal static double Calculate(IDataCacheAccessProvider dataProvider, int seriesIndex, int index)
        {
            return ov(dataProvider, seriesIndex, index);
        }

        /// <summary>
        /// Like the ref overload of ov, this leaves index one bar lower after the call.
        /// </summary>
        internal static double Calculate(IDataCacheAccessProvider dataProvider, int seriesIndex, ref int index)
        {
            return ov(dataProvider, seriesIndex, ref index);
        }

        internal static double Approximate(IDoubleArray dataArray, int index)
        {
            return ov(dataArray, index);
        }

        internal static double MovingAverage(IDataCacheAccessProvider dataProvider, int seriesIndex, int index)
        {
            return ov(dataProvider, seriesIndex, index);
        }

        internal static double GetValue(IDataCacheAccessProvider dataProvider, int seriesIndex, int index)
        {
            return ov(dataProvider, seriesIndex, index);
        }

        internal static double GetValue(List<double> dataList, int index)
        {
            return ov(dataList, index);
        }

        internal static double GetElement(List<double> dataList, int index)
        {
            return ov(dataList, index);
        }

        internal static double ValueAt(IDataCacheAccessProvider dataProvider, int seriesIndex, int index)
        {
            return ov(dataProvider, seriesIndex, index);
        }

        internal static double ValueAt(List<double> dataList, int index)
        {
            return ov(dataList, index);
        }

        internal static double ValueAt(IDataVector dataVector, int index)
        {
            return ov(dataVector, index);
        }

        internal static double GetClose(IDataCacheAccessProvider dataProvider, int seriesIndex, int index)
        {
            return ov(dataProvider, seriesIndex, index);
        }

        internal static double GetMedian(IDataCacheAccessProvider dataProvider, int seriesIndex, int index)
        {
            return ov(dataProvider, seriesIndex, index);
        }

        #endregion

        #region Sums

        /// <summary>
        /// Sum of the period array values ending at index, NaN while any is missing or while the
        /// window starts before 0.
        /// </summary>
        internal static double ov(IDoubleArray dataArray, int index, int period)
        {
            return SumOf(new Source(dataArray), index, period);
        }

        /// <summary>
        /// Appends one rolling sum per bar from from up to to; a list source has no times, so the
        /// time lists are left untouched.
        /// </summary>
        internal static void ov(List<double> source, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Sums(new Source(source), from, to, period, buffer, openTimeLine, closeTimeLine);
        }

        #endregion

        #region Simple averages

        /// <summary>
        /// Simple average of the period values ending at index; it needs no previous result and is
        /// NaN until the window is complete.
        /// </summary>
        internal static double ow(IDataVector dataVector, int index, int period)
        {
            return SimpleAverage(new Source(dataVector), index, period);
        }

        internal static double ow(IDoubleArray dataArray, int index, int period)
        {
            return SimpleAverage(new Source(dataArray), index, period);
        }

        internal static double ow(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period)
        {
            return SimpleAverage(new Source(dataProvider, seriesIndex), index, period);
        }

        /// <summary>
        /// Each bar's simple average depends only on its own window, so the values do not change
        /// with the from chosen.
        /// </summary>
        internal static void oz(IDataVector dataVector, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Averages(new Source(dataVector), from, to, period, SMA, buffer, openTimeLine, closeTimeLine);
        }

        /// <summary>
        /// The list overload appends no times, since a list carries none.
        /// </summary>
        internal static void oz(List<double> source, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Averages(new Source(source), from, to, period, SMA, buffer, openTimeLine, closeTimeLine);
        }

        /// <summary>
        /// The provider overload also appends the provider's bar open and close times for every
        /// bar.
        /// </summary>
        internal static void oz(IDataCacheAccessProvider dataProvider, int seriesIndex, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Averages(new Source(dataProvider, seriesIndex), from, to, period, SMA, buffer, openTimeLine, closeTimeLine);
        }

        /// <summary>
        /// Average, CalcAverage, LogRatio and MovingAverage with a period in this region all return
        /// the same simple average as ow.
        /// </summary>
        internal static double Average(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period)
        {
            return ow(dataProvider, seriesIndex, index, period);
        }

        internal static double Average(IDoubleArray dataArray, int index, int period)
        {
            return ow(dataArray, index, period);
        }

        internal static double CalcAverage(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period)
        {
            return ow(dataProvider, seriesIndex, index, period);
        }

        /// <summary>Starting value of the fractal adaptive average: the simple average of the interval.</summary>
        internal static double LogRatio(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period)
        {
            return ow(dataProvider, seriesIndex, index, period);
        }

        internal static double MovingAverage(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period)
        {
            return ow(dataProvider, seriesIndex, index, period);
        }

        /// <summary>
        /// List overload of the simple average; the list's own range check gives NaN for a window
        /// outside it.
        /// </summary>
        internal static double MovingAverage(List<double> dataList, int index, int period)
        {
            return SimpleAverage(new Source(dataList), index, period);
        }

        /// <summary>
        /// Fills buffer with simple averages of the list, the same as oz on a list.
        /// </summary>
        internal static void SimpleMovingAverage(List<double> source, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            oz(source, from, to, period, buffer, openTimeLine, closeTimeLine);
        }

        /// <summary>
        /// Fills buffer and the provider's bar times with simple averages of the chosen series.
        /// </summary>
        internal static void MovingAverages(IDataCacheAccessProvider dataProvider, int seriesIndex, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            oz(dataProvider, seriesIndex, from, to, period, buffer, openTimeLine, closeTimeLine);
        }

        #endregion

        #region Averages of a fixed kind on a vector

        /// <summary>
        /// Fixed methods on a vector: this overload is exponential, ow with a prevValue is smoothed
        /// and ox with a prevValue is Wilder's. Passing NaN as prevValue seeds them with the simple
        /// average of the period.
        /// </summary>
        internal static double ov(IDataVector dataVector, int index, int period, double prevValue)
        {
            return Average(new Source(dataVector), index, period, EMA, prevValue);
        }

        internal static double ow(IDataVector dataVector, int index, int period, double prevValue)
        {
            return Average(new Source(dataVector), index, period, SMMA, prevValue);
        }

        /// <summary>
        /// Weighted and triangular values take no previous result; NaN is passed because those
        /// branches never read it.
        /// </summary>
        internal static double ox(IDataVector dataVector, int index, int period)
        {
            return Average(new Source(dataVector), index, period, WMA, double.NaN);
        }

        internal static double ox(IDataVector dataVector, int index, int period, double prevValue)
        {
            return Average(new Source(dataVector), index, period, WWMA, prevValue);
        }

        /// <summary>
        /// The triangular value needs period + 1 defined values ending at index.
        /// </summary>
        internal static double oy(IDataVector dataVector, int index, int period)
        {
            return Average(new Source(dataVector), index, period, TMA, double.NaN);
        }

        /// <summary>
        /// Each loop restarts its recursion at from. Filling bars 0..50 and then 50..100 in two
        /// calls seeds again at bar 50 with a simple average, so from there the values differ from
        /// a single pass over 0..100.
        /// </summary>
        internal static void ow(IDataVector dataVector, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Averages(new Source(dataVector), from, to, period, EMA, buffer, openTimeLine, closeTimeLine);
        }

        internal static void ox(IDataVector dataVector, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Averages(new Source(dataVector), from, to, period, SMMA, buffer, openTimeLine, closeTimeLine);
        }

        internal static void oy(IDataVector dataVector, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Averages(new Source(dataVector), from, to, period, WMA, buffer, openTimeLine, closeTimeLine);
        }

        /// <summary>
        /// Triangular averages per bar; each depends only on its own window, so the restart at from
        /// does not affect them.
        /// </summary>
        internal static void pa(IDataVector dataVector, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Averages(new Source(dataVector), from, to, period, TMA, buffer, openTimeLine, closeTimeLine);
        }

        /// <summary>
        /// Wilder averages per bar, seeded like the other recursive methods.
        /// </summary>
        internal static void pb(IDataVector dataVector, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Averages(new Source(dataVector), from, to, period, WWMA, buffer, openTimeLine, closeTimeLine);
        }

        #endregion

        #region Averages of a chosen method

        /// <summary>
        /// maMethod selects the branch of Average; prevValue is read only by codes 1, 2 and 8.
        /// </summary>
        internal static double ov(IDoubleArray dataArray, int index, int period, int maMethod, double prevValue)
        {
            return Average(new Source(dataArray), index, period, maMethod, prevValue);
        }

        internal static double ov(List<double> dataList, int index, int period, int maMethod, double prevValue)
        {
            return Average(new Source(dataList), index, period, maMethod, prevValue);
        }

        internal static double ov(IDataVector dataVector, int index, int period, int maMethod, double prevValue)
        {
            return Average(new Source(dataVector), index, period, maMethod, prevValue);
        }

        /// <summary>
        /// The provider overload reads the series chosen by seriesIndex through Source, with the
        /// same NaN outside the series.
        /// </summary>
        internal static double ov(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period, int maMethod, double prevValue)
        {
            return Average(new Source(dataProvider, seriesIndex), index, period, maMethod, prevValue);
        }

        /// <summary>
        /// Loop over a list with the chosen method; no times are appended because a list has none.
        /// </summary>
        internal static void ov(List<double> source, int from, int to, int period, int maMethod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Averages(new Source(source), from, to, period, maMethod, buffer, openTimeLine, closeTimeLine);
        }

        /// <summary>
        /// Loop over a provider series with the chosen method, appending the bar times alongside
        /// each value.
        /// </summary>
        internal static void ov(IDataCacheAccessProvider dataProvider, int seriesIndex, int from, int to, int period, int maMethod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Averages(new Source(dataProvider, seriesIndex), from, to, period, maMethod, buffer, openTimeLine, closeTimeLine);
        }

        /// <summary>
        /// Calc, Calculate, Approximate, MovingAverage, CalcMin, GetWMA and BuildWMA in this region
        /// pass maMethod through unchanged, so their result follows maMethod and not their names.
        /// </summary>
        internal static double Calc(IDoubleArray dataArray, int index, int period, int maMethod, double prevValue)
        {
            return ov(dataArray, index, period, maMethod, prevValue);
        }

        internal static double Calc(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period, int maMethod, double prevValue)
        {
            return ov(dataProvider, seriesIndex, index, period, maMethod, prevValue);
        }

        internal static void Calc(IDataCacheAccessProvider dataProvider, int seriesIndex, int from, int to, int period, int maMethod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            ov(dataProvider, seriesIndex, from, to, period, maMethod, buffer, openTimeLine, closeTimeLine);
        }

        internal static double Calculate(IDoubleArray dataArray, int index, int period, int maMethod, double prevValue)
        {
            return ov(dataArray, index, period, maMethod, prevValue);
        }

        internal static void Calculate(List<double> source, int from, int to, int period, int maMethod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            ov(source, from, to, period, maMethod, buffer, openTimeLine, closeTimeLine);
        }

        internal static double Approximate(IDoubleArray dataArray, int index, int period, int maMethod, double prevValue)
        {
            return ov(dataArray, index, period, maMethod, prevValue);
        }

        internal static double Approximate(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period, int maMethod, double prevValue)
        {
            return ov(dataProvider, seriesIndex, index, period, maMethod, prevValue);
        }

        internal static void Approximate(IDataCacheAccessProvider dataProvider, int seriesIndex, int from, int to, int period, int maMethod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            ov(dataProvider, seriesIndex, from, to, period, maMethod, buffer, openTimeLine, closeTimeLine);
        }

        internal static void Approximate(List<double> source, int from, int to, int period, int maMethod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            ov(source, from, to, period, maMethod, buffer, openTimeLine, closeTimeLine);
        }

        internal static double MovingAverage(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period, int maMethod, double prevValue)
        {
            return ov(dataProvider, seriesIndex, index, period, maMethod, prevValue);
        }

        internal static double MovingAverage(IDoubleArray dataArray, int index, int period, int maMethod, double prevValue)
        {
            return ov(dataArray, index, period, maMethod, prevValue);
        }

        internal static void MovingAverage(IDataCacheAccessProvider dataProvider, int seriesIndex, int from, int to, int period, int maMethod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            ov(dataProvider, seriesIndex, from, to, period, maMethod, buffer, openTimeLine, closeTimeLine);
        }

        internal static void MovingAverage(List<double> source, int from, int to, int period, int maMethod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            ov(source, from, to, period, maMethod, buffer, openTimeLine, closeTimeLine);
        }

        /// <summary>
        /// Returns the moving average chosen by maMethod at index.
        /// </summary>
        internal static double CalcMin(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period, int maMethod, double prevValue)
        {
            return ov(dataProvider, seriesIndex, index, period, maMethod, prevValue);
        }

        internal static void CalcMin(List<double> source, int from, int to, int period, int maMethod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            ov(source, from, to, period, maMethod, buffer, openTimeLine, closeTimeLine);
        }

        /// <summary>
        /// With maMethod 3 the result is weighted; any other code gives that code's average.
        /// </summary>
        internal static double GetWMA(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period, int maMethod, double prevValue)
        {
            return ov(dataProvider, seriesIndex, index, period, maMethod, prevValue);
        }

        internal static void BuildWMA(IDataCacheAccessProvider dataProvider, int seriesIndex, int from, int to, int period, int maMethod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            ov(dataProvider, seriesIndex, from, to, period, maMethod, buffer, openTimeLine, closeTimeLine);
        }

        #endregion

        #region Exponential averages

        /// <summary>
        /// Exponential value at index; a NaN or infinite prevValue seeds it with the simple average
        /// of the period.
        /// </summary>
        internal static double GetValue(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period, double prevValue)
        {
            return ov(dataProvider, seriesIndex, index, period, EMA, prevValue);
        }

        /// <summary>
        /// Exponential averages of a provider series per bar, with the bar times appended; the
        /// recursion starts again at from.
        /// </summary>
        internal static void MovingAverage(IDataCacheAccessProvider dataProvider, int seriesIndex, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            ov(dataProvider, seriesIndex, from, to, period, EMA, buffer, openTimeLine, closeTimeLine);
        }

        /// <summary>
        /// Exponential value on an array or a list; the caller passes back the previous result to
        /// keep the chain going.
        /// </summary>
        internal static double RecalcAverage(IDoubleArray dataArray, int index, int period, double prevValue)
        {
            return ov(dataArray, index, period, EMA, prevValue);
        }

        internal static double RecalcAverage(List<double> dataList, int index, int period, double prevValue)
        {
            return ov(dataList, index, period, EMA, prevValue);
        }

        #endregion

        #region Weighted averages

        /// <summary>
        /// Weighted average of the period values ending at index; it needs no previous result and
        /// is NaN until the window is complete.
        /// </summary>
        internal static double WeightedAverage(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period)
        {
            return WeightedAverageOf(new Source(dataProvider, seriesIndex), index, period);
        }

        internal static double WeightedAverage(IDoubleArray dataArray, int index, int period)
        {
            return WeightedAverageOf(new Source(dataArray), index, period);
        }

        /// <summary>
        /// Weighted averages per bar; each depends only on its own window, so splitting the range
        /// over several calls gives the same values.
        /// </summary>
        internal static void WeightedAverages(IDataCacheAccessProvider dataProvider, int seriesIndex, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Averages(new Source(dataProvider, seriesIndex), from, to, period, WMA, buffer, openTimeLine, closeTimeLine);
        }

        internal static void WeightedAverages(List<double> source, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Averages(new Source(source), from, to, period, WMA, buffer, openTimeLine, closeTimeLine);
        }

        #endregion

        #region Wilder's smoothing

        /// <summary>
        /// Wilder's smoothing of a list: starts with the simple average of the first <c>seedPeriod</c>
        /// defined values, then smooths with <c>period</c>.
        /// </summary>
        internal static void BuffSeries(List<double> source, int from, int to, int period, int seedPeriod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Source values = new Source(source);
            // prevValue carries the last result; while it is NaN the series is still unseeded.
            double prevValue = double.NaN;
            for (int i = from; i < to; i++)
            {
                double value = double.NaN;
                // Once seeded, each bar is Wilder-smoothed with period. A NaN current value
                // repeats the previous result, and if a result is NaN the next bar goes back to
                // seeding.
                if (!double.IsNaN(prevValue))
                    value = Average(values, i, period, WWMA, prevValue);
                else if (i - from + 1 >= seedPeriod)
                    value = SimpleAverage(values, i, Math.Max(1, seedPeriod));
                buffer.Add(value);
                prevValue = value;
            }
        }

        #endregion

        #region Adaptive average

        /// <summary>
        /// Single adaptive value; a NaN prevValue starts from the value of the bar before index.
        /// </summary>
        internal static double ov(IDataVector dataVector, int index, int fastPeriod, int slowPeriod, int effectivePeriod, double prevValue)
        {
            return AdaptiveAverage(new Source(dataVector), index, fastPeriod, slowPeriod, effectivePeriod, prevValue);
        }

        /// <summary>
        /// Adaptive average of a vector: from the first bar where all three periods are covered it starts
        /// with the simple average of the slow period.
        /// </summary>
        internal static void ov(IDataVector dataVector, int from, int to, int fastPeriod, int slowPeriod, int effectivePeriod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Source source = new Source(dataVector);
            // start is the longest of the three periods and is compared with the absolute bar
            // position, not with the offset from from.
            int start = Math.Max(effectivePeriod, Math.Max(fastPeriod, slowPeriod));
            double prevValue = double.NaN;
            for (int i = from; i < to; i++)
            {
                double value = double.NaN;
                // With fast 2, slow 30 and effective 10, start is 30, so bars 0..28 stay NaN and
                // bar 29 gets the simple average of bars 0..29.
                if (i + 1 >= start)
                {
                    // The first defined result is the slow-period simple average, and later bars
                    // apply the adaptive step to the previous result. If that step gives NaN
                    // because its window has a gap, the next bar seeds again from the simple
                    // average.
                    if (double.IsNaN(prevValue))
                        value = SimpleAverage(source, i, slowPeriod);
                    else
                        value = AdaptiveAverage(source, i, fastPeriod, slowPeriod, effectivePeriod, prevValue);
                }
                buffer.Add(value);
                prevValue = value;
                source.AddOpenCloseTime(i, openTimeLine, closeTimeLine);
            }
        }

        #endregion

        #region Aroon

        /// <summary>
        /// Aroon up and down: how recent the highest and the lowest value of the last <c>period</c> + 1 bars are, in percent.
        /// </summary>
        internal static void ov(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period, out double up, out double down)
        {
            up = double.NaN;
            down = double.NaN;
            // Needs period + 1 bars, from index - period through index; an earlier index gives NaN
            // for both outputs.
            if (period < 1 || index - period < 0)
                return;
            int maxIndex = -1, minIndex = -1;
            double max = double.NaN, min = double.NaN;
            for (int i = index - period; i <= index; i++)
            {
                double value = SeriesObject.GetSeriesValue(dataProvider, seriesIndex, i);
                // Missing values are skipped, so the extremes come from the defined bars only.
                if (double.IsNaN(value))
                    continue;
                // Using >= and <= lets a later equal value replace an earlier one, so ties count
                // as the most recent extreme.
                if (maxIndex < 0 || value >= max)
                {
                    max = value;
                    maxIndex = i;
                }
                if (minIndex < 0 || value <= min)
                {
                    min = value;
                    minIndex = i;
                }
            }
            // If every value in the window is NaN, both outputs stay NaN.
            if (maxIndex < 0)
                return;
            // An extreme at index gives 100 and one at index - period gives 0; with period 14 and
            // the high 3 bars back, up is 100 * 11 / 14, about 78.57.
            up = 100.0 * (period - (index - maxIndex)) / period;
            down = 100.0 * (period - (index - minIndex)) / period;
        }

        #endregion

        #region Bar values

        /// <summary>Series index of the close (main value) of a provider: its DataType.</summary>
        internal static int CloseIndex(IDataCacheAccessProvider dataProvider)
        {
            // DataType NONE maps to series 1; any other DataType is cast to its integer value and
            // used directly as the series index.
            return (dataProvider.DataType == DataType.NONE) ? 1 : (int)dataProvider.DataType;
        }

        /// <summary>
        /// Reads series 0 of the provider, NaN outside the series.
        /// </summary>
        internal static double Open(IDataCacheAccessProvider dataProvider, int index)
        {
            return SeriesObject.GetSeriesValue(dataProvider, 0, index);
        }

        internal static double Close(IDataCacheAccessProvider dataProvider, int index)
        {
            return SeriesObject.GetSeriesValue(dataProvider, CloseIndex(dataProvider), index);
        }

        /// <summary>
        /// Reads the fixed series 10 of the provider, NaN outside the series.
        /// </summary>
        internal static double Volume(IDataCacheAccessProvider dataProvider, int index)
        {
            return SeriesObject.GetSeriesValue(dataProvider, 10, index);
        }

        /// <summary>Low and high of a bar: the extremes of its series.</summary>
        internal static void LowHigh(IDataCacheAccessProvider dataProvider, int index, out double low, out double high)
        {
            low = double.NaN;
            high = double.NaN;
            // The range check runs first, so GetMinMax is only called for an index inside the
            // provider's series.
            if (index < 0 || index >= dataProvider.SeriesLength)
                return;
            dataProvider.GetMinMax(out low, out high, index, 1);
        }

        /// <summary>
        /// Vertical horizontal filter: the range of the last <c>period</c> + 1 values against the sum of their moves.
        /// </summary>
        internal static double VerticalHorizontalFilter(IDataCacheAccessProvider dataProvider, int seriesIndex, int index, int period)
        {
            Source source = new Source(dataProvider, seriesIndex);
            // Needs period + 1 defined values ending at index; a period below 1 gives NaN.
            if (period < 1 || !HasValues(source, index, period + 1))
                return double.NaN;
            double max = double.MinValue, min = double.MaxValue, moves = 0;
            for (int i = index - period; i <= index; i++)
            {
                double value = source.GetValue(i);
                max = Math.Max(max, value);
                min = Math.Min(min, value);
                // The first bar of the window sets max and min but has no move before it, so
                // period + 1 values give period moves.
                if (i > index - period)
                    moves += Math.Abs(value - source.GetValue(i - 1));
            }
            // Values 10, 12, 11 and 13 with period 3 give a range of 3 over moves of 2 + 1 + 2 =
            // 5, so 0.6; a flat window has no moves and gives NaN.
            return moves > 0 ? (max - min) / moves : double.NaN;
        }

        #endregion

        #region Autocorrelation

        /// <summary>
        /// Single autocorrelation on an array; the caller's prevValue is returned when the window
        /// has no spread.
        /// </summary>
        internal static double GetAutocorrelation(IDoubleArray dataArray, int index, int period, int lag, double prevValue)
        {
            return Autocorrelation(new Source(dataArray), index, period, lag, prevValue);
        }

        internal static void CalculateAutocorrelation(List<double> source, int from, int to, int period, int lag,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            Source values = new Source(source);
            // Each result becomes prevValue, so a window without spread repeats the last defined
            // correlation, and it is NaN only before the first defined one.
            double prevValue = double.NaN;
            for (int i = from; i < to; i++)
            {
                double value = Autocorrelation(values, i, period, lag, prevValue);
                buffer.Add(value);
                prevValue = value;
            }
        }

        #endregion
    }
}
