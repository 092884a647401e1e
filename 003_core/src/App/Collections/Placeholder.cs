using System;
using System.Collections.Generic;
using core.data;

namespace App.Collections
{
    /// <summary>
    /// Bar arithmetic and history building behind core.utils.HistoryAssembler.
    /// Periods are in seconds (Periods.MONTH and Periods.YEAR count calendar months; 0 and the
    /// other negative periods are tick bars, whose length in time is not fixed).
    /// Bars of a day or more start at midnight of the time zone given.
    /// </summary>
    partial class Placeholder
    {
        internal static long BarLengthTick(int period)
        {
            if (period > 0)
                return TimeSpan.FromSeconds(period).Ticks;
            if (period == Periods.MONTH)
                return TimeSpan.FromDays(30).Ticks;
            if (period == Periods.YEAR)
                return TimeSpan.FromDays(365).Ticks;
            return 0;
        }

        private static long ZoneOffset(long time, TimeZone timeZone)
        {
            return timeZone != null ? timeZone.GetUtcOffset(new DateTime(time)).Ticks : 0;
        }

        /// <summary>Open time of the bar that holds the given time.</summary>
        internal static long BarOpenTime(long time, int period, TimeZone timeZone)
        {
            long offset = ZoneOffset(time, timeZone);
            long local = time + offset;
            if (period == Periods.MONTH || period == Periods.YEAR)
            {
                DateTime d = new DateTime(local);
                d = period == Periods.MONTH ? new DateTime(d.Year, d.Month, 1) : new DateTime(d.Year, 1, 1);
                return d.Ticks - offset;
            }
            long length = BarLengthTick(period);
            if (length <= 0)
                return time;
            if (period == Periods.WEEK)
            {
                DateTime day = new DateTime(local).Date;
                int back = ((int)day.DayOfWeek + 6) % 7;
                return day.AddDays(-back).Ticks - offset;
            }
            return local - local % length - offset;
        }

        internal static long GetOpenFutureTime(long baseTime, TimeZone timeZone, int period, int count)
        {
            long open = BarOpenTime(baseTime, period, timeZone);
            if (period == Periods.MONTH)
                return new DateTime(open + ZoneOffset(open, timeZone)).AddMonths(count).Ticks - ZoneOffset(open, timeZone);
            if (period == Periods.YEAR)
                return new DateTime(open).AddYears(count).Ticks;
            return open + count * BarLengthTick(period);
        }

        internal static long GetCloseFutureTime(long baseTime, TimeZone timeZone, int period, int count)
        {
            if (period == Periods.MONTH || period == Periods.YEAR)
                return GetOpenFutureTime(baseTime, timeZone, period, count + 1);
            return GetOpenFutureTime(baseTime, timeZone, period, count) + BarLengthTick(period);
        }

        internal static int GetFutureIndex(long baseTime, long futureTime, int period, TimeZone timeZone)
        {
            long from = BarOpenTime(baseTime, period, timeZone);
            long to = BarOpenTime(futureTime, period, timeZone);
            if (period == Periods.MONTH || period == Periods.YEAR)
            {
                DateTime a = new DateTime(from), b = new DateTime(to);
                int months = (b.Year - a.Year) * 12 + b.Month - a.Month;
                return period == Periods.MONTH ? months : months / 12;
            }
            long length = BarLengthTick(period);
            return length > 0 ? (int)((to - from) / length) : 0;
        }

        /// <summary>Number of bars from the bar of lastTime up to the bar of time.</summary>
        internal static int GetBarsCountBetweenTicks(long lastTime, long time, int period, TimeZone timeZone)
        {
            return GetFutureIndex(lastTime, time, period, timeZone);
        }

        /// <summary>Number of bar sessions from the bar of lastTime up to the bar of time.</summary>
        internal static int SessionsBetween(long lastTime, long time, int period, TimeZone timeZone)
        {
            return GetFutureIndex(lastTime, time, period, timeZone);
        }

        /// <summary>Adds count open times of the bars that follow the last one of the list.</summary>
        internal static void FillOpenTimeLine(List<DateTime> dateTimeList, int period, TimeZone timeZone, int count)
        {
            if (dateTimeList.Count == 0)
                return;
            long last = dateTimeList[dateTimeList.Count - 1].Ticks;
            for (int i = 1; i <= count; i++)
                dateTimeList.Add(new DateTime(GetOpenFutureTime(last, timeZone, period, i)));
        }

        private static void AddBar(List<List<double>> newDataList, double open, double high, double low, double close)
        {
            while (newDataList.Count < 7)
                newDataList.Add(new List<double>());
            newDataList[0].Add(open);
            newDataList[1].Add(close);
            newDataList[2].Add(high);
            newDataList[3].Add(low);
            newDataList[4].Add(0);
            newDataList[5].Add(0);
            newDataList[6].Add(close);
        }

        private static void SetLastBar(List<List<double>> newDataList, double high, double low, double close)
        {
            int last = newDataList[0].Count - 1;
            if (high > newDataList[2][last]) newDataList[2][last] = high;
            if (low < newDataList[3][last]) newDataList[3][last] = low;
            newDataList[1][last] = close;
            newDataList[6][last] = close;
        }

        /// <summary>Bars of ticksCount ticks each; lastTickCounter gets the ticks of the last, open bar.</summary>
        internal static void CreateTickIntervalHistory(TimeZone timeZone, int ticksCount, ref int lastTickCounter,
            List<double> priceList, List<int> volumeList, List<long> openTimeLine,
            List<List<double>> newDataList, List<int> newVolumeList, List<long> newOpenTimeLine, List<long> newCloseTimeLine)
        {
            if (ticksCount < 1)
                ticksCount = 1;
            lastTickCounter = 0;
            for (int i = 0; i < priceList.Count; i++)
            {
                double price = priceList[i];
                int volume = volumeList != null && i < volumeList.Count ? volumeList[i] : 0;
                if (lastTickCounter == 0 || lastTickCounter >= ticksCount)
                {
                    AddBar(newDataList, price, price, price, price);
                    newVolumeList.Add(volume);
                    newOpenTimeLine.Add(openTimeLine[i]);
                    newCloseTimeLine.Add(openTimeLine[i]);
                    lastTickCounter = 1;
                }
                else
                {
                    SetLastBar(newDataList, price, price, price);
                    newVolumeList[newVolumeList.Count - 1] += volume;
                    newCloseTimeLine[newCloseTimeLine.Count - 1] = openTimeLine[i];
                    lastTickCounter++;
                }
            }
        }

        /// <summary>Bars of the given period made of shorter bars (open, close, high, low series).</summary>
        internal static void CreateBarIntervalHistory(TimeZone timeZone, int period,
            List<List<double>> dataList, List<int> volumeList, List<long> openTimeLine,
            List<List<double>> newDataList, List<int> newVolumeList, List<long> newOpenTimeLine, List<long> newCloseTimeLine)
        {
            for (int i = 0; i < openTimeLine.Count; i++)
            {
                long open = BarOpenTime(openTimeLine[i], period, timeZone);
                int volume = volumeList != null && i < volumeList.Count ? volumeList[i] : 0;
                if (newOpenTimeLine.Count == 0 || newOpenTimeLine[newOpenTimeLine.Count - 1] != open)
                {
                    AddBar(newDataList, dataList[0][i], dataList[2][i], dataList[3][i], dataList[1][i]);
                    newVolumeList.Add(volume);
                    newOpenTimeLine.Add(open);
                    newCloseTimeLine.Add(GetCloseFutureTime(open, timeZone, period, 0));
                }
                else
                {
                    SetLastBar(newDataList, dataList[2][i], dataList[3][i], dataList[1][i]);
                    newVolumeList[newVolumeList.Count - 1] += volume;
                }
            }
        }

        /// <summary>Bars of the given period made of ticks (prices).</summary>
        internal static void CreateBarIntervalHistory(TimeZone timeZone, int period,
            List<double> bidList, List<int> volumeList, List<long> openTimeLine,
            List<List<double>> newDataList, List<int> newVolumeList, List<long> newOpenTimeLine, List<long> newCloseTimeLine)
        {
            List<List<double>> ticks = new List<List<double>>();
            for (int j = 0; j < 4; j++)
                ticks.Add(bidList);
            CreateBarIntervalHistory(timeZone, period, ticks, volumeList, openTimeLine,
                newDataList, newVolumeList, newOpenTimeLine, newCloseTimeLine);
        }

        /// <summary>Completes raw ticks: bid, ask and their median; a tick closes when it opens.</summary>
        internal static void ProcessRawTickHistory(List<List<double>> dataList, List<int> volumeList,
            List<long> openTimeLine, List<long> closeTimeLine)
        {
            while (dataList.Count < 2)
                dataList.Add(new List<double>(dataList[0]));
            if (dataList.Count < 3)
                dataList.Add(new List<double>());
            List<double> median = dataList[2];
            for (int i = median.Count; i < dataList[0].Count; i++)
                median.Add((dataList[0][i] + dataList[1][i]) / 2);
            for (int i = closeTimeLine.Count; i < openTimeLine.Count; i++)
                closeTimeLine.Add(openTimeLine[i]);
            while (volumeList.Count < openTimeLine.Count)
                volumeList.Add(0);
        }

        /// <summary>Completes raw bars of a period: close times and the derived series.</summary>
        internal static void ProcessRawHistory(int period, List<List<double>> dataList, List<int> volumeList,
            List<long> openTimeLine, List<long> closeTimeLine)
        {
            for (int i = closeTimeLine.Count; i < openTimeLine.Count; i++)
                closeTimeLine.Add(GetCloseFutureTime(openTimeLine[i], null, period, 0));
            while (volumeList.Count < openTimeLine.Count)
                volumeList.Add(0);
            ProcessBarHistory(dataList);
        }

        /// <summary>Adds the turning point, turn and current price series a bar history lacks.</summary>
        internal static void ProcessBarHistory(List<List<double>> dataList)
        {
            int count = dataList[0].Count;
            while (dataList.Count < 6)
            {
                List<double> zero = new List<double>(count);
                for (int i = 0; i < count; i++)
                    zero.Add(0);
                dataList.Add(zero);
            }
            if (dataList.Count < 7)
                dataList.Add(new List<double>(dataList[1]));
        }
    }
}
