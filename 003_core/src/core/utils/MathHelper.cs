/*
 * Provides tolerance-based double comparisons, a true-range value, clamped previous-value lookups
 * and moving averages (sum, SMA, EMA, SMMA, WMA, TMA, WWMA, AMA). The sources are List<double>,
 * IDoubleArray, IDataVector, or one series of an IDataCacheAccessProvider. Each average has core
 * methods that compute one value at an index by looking back from it. Batch overloads fill
 * buffer[from..to] by calling a core method once per index. The recursive averages pass each
 * output forward as the next prevValue, so a batch runs in ascending order and, when from is past
 * 0, takes its seed from buffer[from - 1]. MA selects a core method by a maMethod code, and only
 * the IDataVector batch overloads also copy bar open and close times.
 */
using System;
using System.Collections.Generic;
using interfaces;
using core.data;

namespace core.utils
{
    public class MathHelper
    {
        #region Min & Max
        /// <summary>
        /// Ties return val1. A comparison with NaN is false, so the result depends on argument
        /// order: Min(NaN, 1) is NaN but Min(1, NaN) is 1.
        /// </summary>
        public static double Min(double val1, double val2)
        {
            return val2 < val1 ? val2 : val1;
        }

        /// <summary>
        /// Follows the same rule as Min: ties and NaN comparisons fall to val1, so Max(NaN, 2) is
        /// NaN while Max(2, NaN) is 2.
        /// </summary>
        public static double Max(double val1, double val2)
        {
            return val1 < val2 ? val2 : val1;
        }

        // a >= b
        public static bool IsMoreEqual(double val1, double val2)
        {
            // Values within 0.00001 of each other count as equal, so IsMoreEqual(0.999995, 1) is
            // true even though the plain comparison fails.
            return val1 >= val2 || Math.Abs(val1 - val2) < 0.00001;
        }

        public static bool IsMore(double val1, double val2)
        {
            // The difference must exceed the 0.00001 tolerance: IsMore(1.000005, 1) is false,
            // while IsMore(1.00002, 1) is true.
            return val1 - val2 > 0.00001;
        }

        public static bool IsLessEqual(double val1, double val2)
        {
            // Mirrors IsMoreEqual: IsLessEqual(1.000005, 1) is true because the gap is under the
            // tolerance.
            return val1 <= val2 || Math.Abs(val1 - val2) < 0.00001;
        }

        public static bool IsLess(double val1, double val2)
        {
            // Mirrors IsMore: val2 must exceed val1 by more than 0.00001 before val1 counts as
            // less.
            return val2 - val1 > 0.00001;
        }
        #endregion
        #region GetTrueRange support methods
        /// <summary>
        /// Returns the true range of the bar at the given index.
        /// </summary>
        public static double GetTrueRange(IDataCacheAccessProvider dataProvider, int index)
        {
            // Series 1 and 2 of the bar at index supply highVal and lowVal. Series 3 is read one
            // bar back through GetPreviousValue, so at index 0 it comes from bar 0 itself.
            double highVal = dataProvider.GetSeriesValue(index, 1);
            double lowVal = dataProvider.GetSeriesValue(index, 2);
            double range = highVal - lowVal;
            double closeVal = GetPreviousValue(dataProvider, 3, index);

            // Takes the largest of the bar's span and both gaps to the earlier series-3 value. For
            // example, high 12, low 10 and earlier value 8 give max(2, 4, 2) = 4.
            return Max(Max(range, Math.Abs(highVal - closeVal)), Math.Abs(lowVal - closeVal));
        }
        #endregion
        #region  GetPreviousValue method

        /// <summary>
        /// An index of 0 or less is raised to 1 before reading index - 1, so it returns element 0
        /// instead of reading a negative position. The ref overloads write the clamped index back
        /// to the caller, so -3 comes back as 1. The value overloads leave the caller's variable
        /// unchanged.
        /// </summary>
        public static double GetPreviousValue(List<double> dataVector, ref int index)
        {
            if (index < 1)
                index = 1;

            return dataVector[index - 1];
        }

        public static double GetPreviousValue(List<double> dataVector, int index)
        {
            if (index < 1)
                index = 1;

            return dataVector[index - 1];
        }

        public static double GetPreviousValue(IDoubleArray dataVector, ref int index)
        {
            if (index < 1)
                index = 1;

            return dataVector[index - 1];
        }

        public static double GetPreviousValue(IDoubleArray dataVector, int index)
        {
            if (index < 1)
                index = 1;

            return dataVector[index - 1];
        }


        public static double GetPreviousValue(IDataVector dataVector, ref int index)
        {
            if (index < 1)
                index = 1;

            return dataVector.GetValue(index - 1);
        }

        public static double GetPreviousValue(IDataVector dataVector, int index)
        {
            if (index < 1)
                index = 1;

            return dataVector.GetValue(index - 1);
        }

        /// <summary>
        /// seriesIndex chooses the provider series, and only the bar index is clamped. Note the
        /// argument order of GetSeriesValue: bar first, then series.
        /// </summary>
        public static double GetPreviousValue(IDataCacheAccessProvider dataVector, int seriesIndex, ref int index)
        {
            if (index < 1)
                index = 1;
            return dataVector.GetSeriesValue(index - 1, seriesIndex);
        }

        public static double GetPreviousValue(IDataCacheAccessProvider dataVector, int seriesIndex, int index)
        {
            if (index < 1)
                index = 1;

            return dataVector.GetSeriesValue(index - 1, seriesIndex);
        }
        #endregion
        #region Sum support methods
        /// <summary>
        /// Writes buffer[i] for every i from from to to inclusive, each an independent trailing
        /// sum, and copies that bar's open and close times into the matching slots. buffer and both
        /// time lists must already hold at least to + 1 entries, because the List indexer replaces
        /// elements and never appends. If from &gt; to, nothing is written.
        /// </summary>
        public static void Sum(IDataVector dataVector, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = Sum(dataVector, idx, period);
                openTimeLine[i] = dataVector.GetOpenTime(idx);
                closeTimeLine[i] = dataVector.GetCloseTime(idx);
            }
        }

        /// <summary>
        /// No index depends on another, so any subrange can be recomputed without touching the rest
        /// of buffer.
        /// </summary>
        public static void Sum(List<double> source, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = Sum(source, idx, period);
            }
        }

        /// <summary>
        /// dataProviderIndex names the provider series that is summed; it is forwarded unchanged to
        /// the core Sum for every index.
        /// </summary>
        public static void Sum(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = Sum(dataProvider, dataProviderIndex, idx, period);
            }
        }
        #endregion
        #region AMA support methods
        public static void AMA(IDataVector dataVector, int from, int to, int period1, int period2, int effectivePeriod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            // When resuming partway through, the recursion continues from the value already stored
            // at from - 1, so that slot must hold a valid earlier result. At from = 0 the seed is
            // 0.
            double prevValue = from > 0 ? buffer[from - 1] : 0;
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = AMA(dataVector, idx, period1, period2, effectivePeriod, prevValue);
                // Each output becomes the previous value for the next index, which is why indices
                // are filled strictly in ascending order.
                prevValue = buffer[i];
                openTimeLine[i] = dataVector.GetOpenTime(idx);
                closeTimeLine[i] = dataVector.GetCloseTime(idx);
            }
        }

        public static void AMA(List<double> source, int from, int to, int period1, int period2, int effectivePeriod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            double prevValue = from > 0 ? buffer[from - 1] : 0;
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = AMA(source, idx, period1, period2, effectivePeriod, prevValue);
                prevValue = buffer[i];
            }
        }

        public static void AMA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int from, int to, int period1, int period2, int effectivePeriod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            double prevValue = from > 0 ? buffer[from - 1] : 0;
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = AMA(dataProvider, dataProviderIndex, idx, period1, period2, effectivePeriod, prevValue);
                prevValue = buffer[i];
            }
        }
        #endregion
        #region EMA support methods
        public static void EMA(IDataVector dataVector, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            // At from = 0 the seed is 0, so the first output is pulled toward zero. With period 9
            // (weight 0.2) and a first value of 20, buffer[0] = 0 + 0.2 * 20 = 4.
            double prevValue = from > 0 ? buffer[from - 1] : 0;
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = EMA(dataVector, idx, period, prevValue);
                prevValue = buffer[i];
                openTimeLine[i] = dataVector.GetOpenTime(idx);
                closeTimeLine[i] = dataVector.GetCloseTime(idx);
            }
        }

        public static void EMA(List<double> source, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            double prevValue = from > 0 ? buffer[from - 1] : 0;
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = EMA(source, idx, period, prevValue);
                prevValue = buffer[i];
            }
        }

        public static void EMA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            double prevValue = from > 0 ? buffer[from - 1] : 0;
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = EMA(dataProvider, dataProviderIndex, idx, period, prevValue);
                prevValue = buffer[i];
            }
        }
        #endregion
        #region SMMA support methods
        public static void SMMA(IDataVector dataVector, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            // The zero seed also applies here. With period 4 and a first value of 14, buffer[0] =
            // (0 * 3 + 14) / 4 = 3.5, and later bars climb toward the data.
            double prevValue = from > 0 ? buffer[from - 1] : 0;
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = SMMA(dataVector, idx, period, prevValue);
                prevValue = buffer[i];
                openTimeLine[i] = dataVector.GetOpenTime(idx);
                closeTimeLine[i] = dataVector.GetCloseTime(idx);
            }
        }

        public static void SMMA(List<double> source, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            double prevValue = from > 0 ? buffer[from - 1] : 0;
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = SMMA(source, idx, period, prevValue);
                prevValue = buffer[i];
            }
        }

        public static void SMMA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            double prevValue = from > 0 ? buffer[from - 1] : 0;
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = SMMA(dataProvider, dataProviderIndex, idx, period, prevValue);
                prevValue = buffer[i];
            }
        }
        #endregion
        #region WMA support methods
        public static void WMA(IDataVector dataVector, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            // WMA looks back over its own window, so unlike the recursive batches this loop needs
            // no seed from buffer.
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = WMA(dataVector, idx, period);
                openTimeLine[i] = dataVector.GetOpenTime(idx);
                closeTimeLine[i] = dataVector.GetCloseTime(idx);
            }
        }

        public static void WMA(List<double> source, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = WMA(source, idx, period);
            }
        }

        public static void WMA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = WMA(dataProvider, dataProviderIndex, idx, period);
            }
        }
        #endregion
        #region SMA support methods
        public static void SMA(IDataVector dataVector, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            // Each index is averaged independently; the values between from and to do not feed one
            // another.
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = SMA(dataVector, idx, period);
                openTimeLine[i] = dataVector.GetOpenTime(idx);
                closeTimeLine[i] = dataVector.GetCloseTime(idx);
            }
        }

        public static void SMA(List<double> source, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = SMA(source, idx, period);
            }
        }

        public static void SMA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = SMA(dataProvider, dataProviderIndex, idx, period);
            }
        }
        #endregion
        #region MA support methods
        public static void MA(IDataVector dataVector, int from, int to, int period, int maMethod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            // The seed and the chaining happen whatever maMethod is, but only the EMA and WWMA
            // cases use prevValue; the others ignore it.
            double prevValue = from > 0 ? buffer[from - 1] : 0;
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = MA(dataVector, idx, period, maMethod, prevValue);
                prevValue = buffer[i];
                openTimeLine[i] = dataVector.GetOpenTime(idx);
                closeTimeLine[i] = dataVector.GetCloseTime(idx);
            }
        }

        public static void MA(List<double> dataList, int from, int to, int period, int maMethod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            double prevValue = from > 0 ? buffer[from - 1] : 0;
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = MA(dataList, idx, period, maMethod, prevValue);
                prevValue = buffer[i];
            }
        }

        public static void MA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int from, int to, int period, int maMethod,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            double prevValue = from > 0 ? buffer[from - 1] : 0;
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = MA(dataProvider, dataProviderIndex, idx, period, maMethod, prevValue);
                prevValue = buffer[i];
            }
        }
        #endregion
        #region TMA support methods
        public static void TMA(IDataVector dataVector, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            // Each TMA value is built from two SMAs at the same index, so indices are independent
            // and need no seed.
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = TMA(dataVector, idx, period);
                openTimeLine[i] = dataVector.GetOpenTime(idx);
                closeTimeLine[i] = dataVector.GetCloseTime(idx);
            }
        }

        public static void TMA(List<double> source, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = TMA(source, idx, period);
            }
        }

        public static void TMA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = TMA(dataProvider, dataProviderIndex, idx, period);
            }
        }
        #endregion
        #region WWMA support methods
        public static void WWMA(IDataVector dataVector, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            // Uses the same seeding as EMA. With period 4, the zero seed and a first value of 14,
            // buffer[0] = 14 / 4 = 3.5.
            double prevValue = from > 0 ? buffer[from - 1] : 0;
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = WWMA(dataVector, idx, period, prevValue);
                prevValue = buffer[i];
                openTimeLine[i] = dataVector.GetOpenTime(idx);
                closeTimeLine[i] = dataVector.GetCloseTime(idx);
            }
        }

        public static void WWMA(List<double> source, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            double prevValue = from > 0 ? buffer[from - 1] : 0;
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = WWMA(source, idx, period, prevValue);
                prevValue = buffer[i];
            }
        }

        public static void WWMA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int from, int to, int period,
            List<double> buffer, List<long> openTimeLine, List<long> closeTimeLine)
        {
            double prevValue = from > 0 ? buffer[from - 1] : 0;
            for (int i = from; i <= to; i++)
            {
                int idx = i;
                buffer[i] = WWMA(dataProvider, dataProviderIndex, idx, period, prevValue);
                prevValue = buffer[i];
            }
        }
        #endregion
        #region MA
        /// <summary>
        /// Dispatches on maMethod against the MAMethods constants. A code that matches none of the
        /// cases returns the raw value at index, unsmoothed.
        /// </summary>
        public static double MA(IDataVector dataVector, int index, int period, int maMethod, double prevValue)
        {
            switch (maMethod)
            {
                case MAMethods.SMA:
                    return SMA(dataVector, index, period);
                case MAMethods.EMA:
                    return EMA(dataVector, index, period, prevValue);
                case MAMethods.WMA:
                    return WMA(dataVector, index, period);
                case MAMethods.TMA:
                    return TMA(dataVector, index, period);
                case MAMethods.WWMA:
                    return WWMA(dataVector, index, period, prevValue);
                default:
                    return dataVector.GetValue(index);
            }
        }

        public static double MA(List<double> dataList, int index, int period, int maMethod, double prevValue)
        {
            switch (maMethod)
            {
                case MAMethods.SMA:
                    return SMA(dataList, index, period);
                case MAMethods.EMA:
                    return EMA(dataList, index, period, prevValue);
                case MAMethods.WMA:
                    return WMA(dataList, index, period);
                case MAMethods.TMA:
                    return TMA(dataList, index, period);
                case MAMethods.WWMA:
                    return WWMA(dataList, index, period, prevValue);
                default:
                    return dataList[index];
            }
        }

        public static double MA(IDoubleArray dataArray, int index, int period, int maMethod, double prevValue)
        {
            switch (maMethod)
            {
                case MAMethods.SMA:
                    return SMA(dataArray, index, period);
                case MAMethods.EMA:
                    return EMA(dataArray, index, period, prevValue);
                case MAMethods.WMA:
                    return WMA(dataArray, index, period);
                case MAMethods.TMA:
                    return TMA(dataArray, index, period);
                case MAMethods.WWMA:
                    return WWMA(dataArray, index, period, prevValue);
                default:
                    return dataArray[index];
            }
        }

        /// <summary>
        /// In the default case the provider is read as GetSeriesValue(index, dataProviderIndex):
        /// bar first, then series.
        /// </summary>
        public static double MA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int index, int period, int maMethod, double prevValue)
        {
            switch (maMethod)
            {
                case MAMethods.SMA:
                    return SMA(dataProvider, dataProviderIndex, index, period);
                case MAMethods.EMA:
                    return EMA(dataProvider, dataProviderIndex, index, period, prevValue);
                case MAMethods.WMA:
                    return WMA(dataProvider, dataProviderIndex, index, period);
                case MAMethods.TMA:
                    return TMA(dataProvider, dataProviderIndex, index, period);
                case MAMethods.WWMA:
                    return WWMA(dataProvider, dataProviderIndex, index, period, prevValue);
                default:
                    return dataProvider.GetSeriesValue(index, dataProviderIndex);
            }
        }
        #endregion
        #region Sum core methods
        /// <summary>
        /// Starts from the value at index and adds earlier values until period values are summed or
        /// index 0 is reached. For example, index 5 and period 3 give v5 + v4 + v3, and index 1 and
        /// period 5 give only v1 + v0.
        /// </summary>
        public static double Sum(IDataVector dataVector, int index, int period)
        {
            double sumVal = dataVector.GetValue(index);
            // The && short-circuits: once i reaches 0, period is not decremented. A period of 1 or
            // less stops at once, leaving only the value at index.
            for (int i = index; i > 0 && --period > 0; i--)
                sumVal += dataVector.GetValue(i - 1);

            return sumVal;
        }

        public static double Sum(IDoubleArray dataArray, int index, int period)
        {
            double sumVal = dataArray[index];
            for (int i = index; i > 0 && --period > 0; i--)
                sumVal += dataArray[i - 1];

            return sumVal;
        }

        public static double Sum(List<double> dataList, int index, int period)
        {
            double sumVal = dataList[index];
            for (int i = index; i > 0 && --period > 0; i--)
                sumVal += dataList[i - 1];

            return sumVal;
        }

        public static double Sum(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int index, int period)
        {
            double sumVal = dataProvider.GetSeriesValue(index, dataProviderIndex);
            for (int i = index; i > 0 && --period > 0; i--)
                sumVal += dataProvider.GetSeriesValue(i - 1, dataProviderIndex);

            return sumVal;
        }
        #endregion
        #region SMA core methods
        /// <summary>
        /// The divisor is raised to at least 1. A period of 0 or below therefore neither divides by
        /// zero nor flips the sign, and, since Sum then returns just the value at index, that value
        /// comes back as is.
        /// </summary>
        public static double SMA(IDataVector dataVector, int index, int period)
        {
            double divider = Max(1, period);
            return Sum(dataVector, index, period) / divider;
        }

        public static double SMA(IDoubleArray dataArray, int index, int period)
        {
            double divider = Max(1, period);
            return Sum(dataArray, index, period) / divider;
        }

        public static double SMA(List<double> dataList, int index, int period)
        {
            double divider = Max(1, period);
            return Sum(dataList, index, period) / divider;
        }

        public static double SMA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int index, int period)
        {
            double divider = Max(1, period);
            return Sum(dataProvider, dataProviderIndex, index, period) / divider;
        }
        #endregion
        #region EMA core methods
        /// <summary>
        /// The smoothing weight is 2 / (period + 1); period 9 gives 0.2. From a previous EMA of 10
        /// and a value of 20, the result is 10 + 0.2 * 10 = 12.
        /// </summary>
        public static double EMA(IDataVector dataVector, int index, int period, double prevEma)
        {
            double value = dataVector.GetValue(index);
            double multi = 2.0 / (1 + period);
            
            return prevEma + multi * (value - prevEma);
        }

        public static double EMA(IDoubleArray dataArray, int index, int period, double prevEma)
        {
            double value = dataArray[index];
            double multi = 2.0 / (1 + period);

            return prevEma + multi * (value - prevEma);
        }

        public static double EMA(List<double> dataList, int index, int period, double prevEma)
        {
            double value = dataList[index];
            double multi = 2.0 / (1 + period);
            
            return prevEma + multi * (value - prevEma);
        }

        public static double EMA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int index, int period, double prevEma)
        {
            double value = dataProvider.GetSeriesValue(index, dataProviderIndex);
            double multi = 2.0 / (1 + period);
            
            return prevEma + multi * (value - prevEma);
        }
        #endregion
        #region AMA core methods
        public static double AMA(IDataVector dataVector, int index, int fastPeriod, int slowPeriod, int effectivePeriod, double prevAma)
        {
            double value = dataVector.GetValue(index);
            
            return prevAma + 0.01 * (value - prevAma);
        }

        public static double AMA(IDoubleArray dataArray, int index, int period1, int period2, int effectivePeriod, double prevAma)
        {
            double value = dataArray[index];
            
            return prevAma + 0.01 * (value - prevAma);
        }

        public static double AMA(List<double> dataList, int index, int period1, int period2, int effectivePeriod, double prevAma)
        {
            double value = dataList[index];
            
            return prevAma + 0.01 * (value - prevAma);
        }

        public static double AMA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int index, int period1, int period2, int effectivePeriod, double prevAma)
        {
            double value = dataProvider.GetSeriesValue(index, dataProviderIndex);

            return prevAma + 0.01 * (value - prevAma);
        }
        #endregion
        #region SMMA core methods
        /// <summary>
        /// Keeps (period - 1) parts of the previous value and adds one part of the new one. Period
        /// 4, previous 10 and value 14 give (30 + 14) / 4 = 11.
        /// </summary>
        public static double SMMA(IDataVector dataVector, int index, int period, double prevSmma)
        {
            double value = dataVector.GetValue(index);

            // The division is in double arithmetic, so a period of 0 yields infinity or NaN rather
            // than an exception.
            return (prevSmma * (period - 1) + value) / period;
        }

        public static double SMMA(IDoubleArray dataArray, int index, int period, double prevSmma)
        {
            double value = dataArray[index];

            return (prevSmma * (period - 1) + value) / period;
        }

        public static double SMMA(List<double> dataList, int index, int period, double prevSmma)
        {
            double value = dataList[index];

            return (prevSmma * (period - 1) + value) / period;
        }

        public static double SMMA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int index, int period, double prevSmma)
        {
            double value = dataProvider.GetSeriesValue(index, dataProviderIndex);
            
            return (prevSmma * (period - 1) + value) / period;
        }
        #endregion
        #region WMA core methods
        /// <summary>
        /// The newest value gets weight period, and each earlier value one less. Index 2 and period
        /// 3 give (3*v2 + 2*v1 + 1*v0) / 6. Near the start the loop stops at index 0, and the
        /// divisor holds only the weights actually used, so index 0 and period 3 give 3*v0 / 3 =
        /// v0.
        /// </summary>
        public static double WMA(IDataVector dataVector, int index, int period)
        {
            double weightSumChecker = 0;
            double value = 0;
            for (int i = index, iWeight = period; i >= 0 && iWeight > 0; i--, iWeight--)
            {
                value += iWeight * dataVector.GetValue(i);
                weightSumChecker += iWeight;
            }

            // If period is 0 or less the loop never runs, and 0 / 0 yields NaN.
            return value / weightSumChecker;
        }

        public static double WMA(List<double> dataList, int index, int period)
        {
            double weightSumChecker = 0;
            double value = 0;
            for (int i = index, iWeight = period; i >= 0 && iWeight > 0; i--, iWeight--)
            {
                value += iWeight * dataList[i];
                weightSumChecker += iWeight;
            }
            return value / weightSumChecker;
        }

        public static double WMA(IDoubleArray dataArray, int index, int period)
        {
            double weightSumChecker = 0;
            double value = 0;
            for (int i = index, iWeight = period; i >= 0 && iWeight > 0; i--, iWeight--)
            {
                value += iWeight * dataArray[i];
                weightSumChecker += iWeight;
            }

            return value / weightSumChecker;
        }

        public static double WMA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int index, int period)
        {
            double weightSumChecker = 0;
            double value = 0;
            for (int i = index, iWeight = period; i >= 0 && iWeight > 0; i--, iWeight--)
            {
                value += iWeight * dataProvider.GetSeriesValue(i, dataProviderIndex);
                weightSumChecker += iWeight;
            }
            return value / weightSumChecker;
        }
        #endregion
        #region TMA core methods
        /// <summary>
        /// Averages an SMA over period bars with one over period + 1 bars at the same index. For
        /// values 4, 6, 8, 10 ending at index with period 3: SMA3 = 8, SMA4 = 7, result 7.5.
        /// </summary>
        public static double TMA(IDataVector dataVector, int index, int period)
        {
            int periodSMA1 = period;
            int periodSMA2 = period + 1;
            return (SMA(dataVector, index, periodSMA1) + SMA(dataVector, index, periodSMA2)) / 2;
        }

        public static double TMA(List<double> dataList, int index, int period)
        {
            int periodSMA1 = period;
            int periodSMA2 = period + 1;
            return (SMA(dataList, index, periodSMA1) + SMA(dataList, index, periodSMA2)) / 2;
        }

        public static double TMA(IDoubleArray dataArray, int index, int period)
        {
            int periodSMA1 = period;
            int periodSMA2 = period + 1;
            return (SMA(dataArray, index, periodSMA1) + SMA(dataArray, index, periodSMA2)) / 2;
        }

        public static double TMA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int index, int period)
        {
            int periodSMA1 = period;
            int periodSMA2 = period + 1;
            return (SMA(dataProvider, dataProviderIndex, index, periodSMA1) + SMA(dataProvider, dataProviderIndex, index, periodSMA2)) / 2;
        }
        #endregion
        #region WWMA core methods
        /// <summary>
        /// Moves the previous value toward the current one by 1 / period of the gap. Period 4,
        /// previous 10 and value 14 give (14 - 10) * 0.25 + 10 = 11, the same as the SMMA formula;
        /// period 1 returns the value itself.
        /// </summary>
        public static double WWMA(IDataVector dataVector, int index, int period, double prevWWma)
        {
            double sumDiv = 1.0 / period;
            return (dataVector.GetValue(index) - prevWWma) * sumDiv + prevWWma;
        }

        public static double WWMA(List<double> dataList, int index, int period, double prevWWma)
        {
            double sumDiv = 1.0 / period;
            return (dataList[index] - prevWWma) * sumDiv + prevWWma;
        }

        public static double WWMA(IDoubleArray dataArray, int index, int period, double prevWWma)
        {
            double sumDiv = 1.0 / period;
            return (dataArray[index] - prevWWma) * sumDiv + prevWWma;
        }

        /// <summary>
        /// Reads the current value from the provider series dataProviderIndex at bar index, then
        /// applies the same 1 / period step.
        /// </summary>
        public static double WWMA(IDataCacheAccessProvider dataProvider, int dataProviderIndex, int index, int period, double prevWWma)
        {
            double sumDiv = 1.0 / period;
            return (dataProvider.GetSeriesValue(index, dataProviderIndex) - prevWWma) * sumDiv + prevWWma;
        }
        #endregion
    }
}
