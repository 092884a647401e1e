/*
 * Static helpers shared by the trading core. They cover Monday-first weekday comparison, time-zone
 * conversion with a machine zone captured once, text hints for positions, orders and connections
 * built from localized labels and bracketed values, and binary searches that map a time to a bar
 * index in a data provider's series. They also provide NaN-aware min and max scans, a factory for
 * typed series arrays, and parsing of "login:account(vendor)" names, where ParseLoginAccNumber
 * builds on ParseVendorName and RemoveVendorName.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Drawing;

using core.data;
using core.messages;
using core.connection;
using interfaces;
using utils.resources;
using System.Security.Cryptography;
using App.Collections;

namespace core.utils
{
    public class Helper
    {

        /// <summary>
        /// Sunday is moved from 0 to 7 so the week runs Monday to Sunday; e.g. Sunday against
        /// Monday gives 7 - 1 = 6, and the reverse gives -6.
        /// </summary>
        public static int CompareDayOfWeek(DateTime dt1, DateTime dt2)
		{
			int d1 = (int) dt1.DayOfWeek;
			if (d1 == (int) DayOfWeek.Sunday)
				d1 = 7;
			int d2 = (int) dt2.DayOfWeek;
			if (d2 == (int) DayOfWeek.Sunday)
				d2 = 7;
			return d1 - d2;
		}

        #region Time Zone

        /// <summary>
        /// Read once, when the class is initialized; GetTimeZone hands it out whenever local time
        /// is requested.
        /// </summary>
        static TimeZone __defaultTimeZone = TimeZone.CurrentTimeZone;
		private static TimeZone DefaultTimeZone {
			get{ return __defaultTimeZone;}
        }
		public static long GetLocalTime(long timeTick, TimeZone timeZone) {
			// The ticks are read as UTC and converted into the given zone.
			DateTime utcTime = new DateTime(timeTick, DateTimeKind.Utc);
			return GetLocalTime(utcTime, timeZone).Ticks;
		}

		public static long GetUTCTime(long dateTime, TimeZone timeZone) {
			// The ticks are read as local time and converted to UTC by the given zone.
			DateTime localTime = new DateTime(dateTime, DateTimeKind.Local);
			return GetUTCTime(localTime, timeZone).Ticks;
		}

		public static DateTime GetLocalTime(DateTime dateTime, TimeZone timeZone) {
			return timeZone.ToLocalTime(dateTime);
		}
		public static DateTime GetUTCTime(DateTime dateTime, TimeZone timeZone) {
			return timeZone.ToUniversalTime(dateTime);
		}

        public static TimeZone GetTimeZone(bool localTime, TimeZone serverZone) {
			// False selects the server zone; true selects the machine zone captured above.
			if (localTime == false)
				return serverZone;
			return DefaultTimeZone;
        }

		public static TimeZone GetTimeZone(BaseDataCache dataCache) {
			if (dataCache.Settings.ShowLocalTime)
				return DefaultTimeZone;
			return dataCache.ServerTimeZone;
		}
		#endregion

		#region Hints

		public static string GetPositionHint(Position pos, SessionSettings settings) {
			if (pos != null) {
                string text = "";
                // The account is shown only when the data cache holds more than one trader.
                if (pos.DataCache.TradersCount > 1)
                {
                    // Labels go through ResourceConverter and keep their {0}; each value is
                    // wrapped in {1} and {2}, and the parts follow a fixed order: account, number,
                    // instrument, size, price, side, time.
                    text += ResourceConverter.GetString(@"{0}");
                    text += @"{1}"+pos.Account+@"{2}";
				}
				text += ResourceConverter.GetString(@"Position ");
				text += @"{0}#"+pos.OrderNumber+@"{2}";
				text += ResourceConverter.GetString(@", {0}");
				text += @"{1}"+pos.Instrument.Name + @"{2}";
				text += ResourceConverter.GetString(@", {0}");
				// ShowLots chooses the lot Amount; otherwise UnitVolume is shown.
				if (settings.ShowLots) {
					text += "{1}"+pos.Amount+"{2}";
				} else {
					text += "{1}"+pos.UnitVolume+"{2}";
				}
				text += ResourceConverter.GetString(@", {0}");
				text += @"{1}"+Instrument.FormatValue(pos.Price, pos.Instrument)+"{2}";
				text += ResourceConverter.GetString(@", {0}");
				text += @"{1}"+Const.BuySellString(pos.BuySell)+"{2}";
				text += ResourceConverter.GetString(@"; {0}");
				// The time comes last, converted from UTC with the zone the data cache's settings
				// select, and it has no closing {2}.
				text += @"{1}" + GetLocalTime(pos.UTCDateTime, GetTimeZone(pos.DataCache));
            return text;
        }

			return null;
		}
        public static string GetOrderHint(Order order, SessionSettings settings)
        {
			if (order != null)
			{
                string text = "";
                if (order.DataCache.TradersCount > 1)
                {
					text += ResourceConverter.GetString(@"{0}");
					text += @"{1}" + order.Account + @"{2}";
				}
				text += ResourceConverter.GetString(@"Order ");
				text += @"{0}#" + order.OrderNumber + @"{2}";
				text += ResourceConverter.GetString(@", {0}");
				text += @"{1}" + order.Instrument.Name + @"{2}";
				text += ResourceConverter.GetString(@", {0}");
                if (settings.ShowLots)
                {
					text += "{1}" + order.Amount + "{2}";
				}
                else
                {
					text += "{1}" + order.UnitVolume + "{2}";
				}
				text += ResourceConverter.GetString(@", {0}");
				text += @"{1}" + Instrument.FormatValue(order.Price, order.Instrument) + "{2}";
				text += ResourceConverter.GetString(@", {0}");
				text += @"{1}" + Const.BuySellString(order.BuySell) + "{2}";
                Order parent;
				// The SL parent is checked first, so an order with both parents is labelled SL;
				// only an order with neither parent shows its order type name.
				if ((parent = order.ParentSL) != null)
                {
                    text += ResourceConverter.GetString(@", {0}");
					text += @"{1}SL{2}{0}{1}#" + parent.OrderNumber + @"{2}";
				} else if ((parent = order.ParentTP) != null)
				{
					text += ResourceConverter.GetString(@", {0}");
					text += @"{1}TP{2}{0}{1}#" + parent.OrderNumber + @"{2}";
				} else
				{
					text += ResourceConverter.GetString(@", {0}");
					text += @"{1}" + Const.OrderTypeName(order.OrderType) + "{2}";
				}
				text += ResourceConverter.GetString(@"; {0}");
				text += @"{1}" + GetLocalTime(order.UTCDateTime, GetTimeZone(order.DataCache));
                return text;
            }
            return null;
        }

        public static string GetConnectionHint(__Connection conn, SessionSettings settings)
		{
			if (conn != null)
			{
				string l = settings.Locale;
				// Connection name, login and orders server URL are appended in that order, each
				// label followed by its bracketed value.
				string text = ResourceConverter.GetString("Connection") +
					@"{1}" + conn.getName() + @"{2}"; 
                string text2 = text
					+ ResourceConverter.GetString("Login") + @"{1}" + conn.getLogin() + @"{2}";
                String text3 = text2
					+ ResourceConverter.GetString("OrdersServer") + @"{1}" + conn.getOrdersServerURL() + @"{2}";
                return text3;
            }
            return null;
        }

		public static string GetAssemblyHint(System.Reflection.Assembly ass, SessionSettings settings) {
			String text = "";
			return text;
		}

        /// <summary>
        /// Only period 0 is searched; any other period returns -1.
        /// </summary>
        public static int FindInsertIndex(IDataCacheAccessProvider dataProvider, int period, int startIndex, long openTime) {
			if (period == 0) {
				// Walks back from startIndex and returns the slot after the first earlier bar, or
				// -1 when a bar already has this open time; e.g. open times 10, 20, 30 searched
				// from index 2 give 2 for 25, -1 for 20 and 0 for 5.
				for ( int i = startIndex; i >= 0; i--) {
					long ot = dataProvider.GetBarOpenTime(i);
					if (ot < openTime)
						return i+1;
					if (ot == openTime)
						return -1;
				}
				return 0;
			} else
				return -1;

		}

		/// <summary>
		/// возвращает интервал, в котором находится время, index == Time or Time > openTime[index] AND Time < openTime[index+1]
		/// </summary>
		/// <param name="dataProvider"></param>
		/// <param name="time"></param>
		/// <param name="mergeHoles">объединять разрывы</param>
		/// <param name="alignLeft">прижимать к левому краю, если смотрим на интервал за разрывом</param>
		/// <returns></returns>
		public static int FindBarIntervalTick(IDataCacheAccessProvider dataProvider, long time, bool mergeHoles, bool alignLeft) {
			// An empty series gives -1 at once. alignLeft picks the overload that leans to the
			// earlier bar in a gap; otherwise the search leans to the later bar, and its limit of
			// len - 1 keeps results inside the series.
			int len = dataProvider.SeriesLength;
			if (len > 0) {
				if (alignLeft)
					return FindBarIntervalTick(dataProvider, time, 0, len-1, mergeHoles);
				else
					return FindBarIntervalTick(dataProvider, time, 0, len-1, len-1, mergeHoles);
			}
			return -1;
		}
		/// <summary>
		/// Binary search on open times: the middle bar stays in the half that is searched, so the
		/// range shrinks to one or two bars, which are then decided by an exact match or, with
		/// mergeHoles, by the gap rules below.
		/// </summary>
		static int FindBarIntervalTick(IDataCacheAccessProvider dataProvider, long t, int lo, int hi, int limit, bool mergeHoles) {           
			if (hi - lo == 0) {
				long lstBar = dataProvider.GetBarOpenTime(lo);
				// An open time of 0 on any bar visited makes the whole search return -1.
				if(lstBar == 0) return -1;
				if (t == lstBar)
					return lo;
				if (mergeHoles && t < lstBar)
					return lo;
				if (mergeHoles && t > lstBar && lo < limit)
					return lo + 1;
				return -1;
			}
			if ((hi - lo) == 1) {
				long fstBar = dataProvider.GetBarOpenTime(lo);
				long lstBar = dataProvider.GetBarOpenTime(hi);
				if (fstBar == 0 || lstBar == 0) return -1;
				if (t == fstBar)
					return lo;
				if (t == lstBar)
					return hi;
				// With mergeHoles, a time between two bars goes to the later bar, and a time past
				// the last bar goes one further while below limit; e.g. opens 100, 200, 300 with t
				// = 250 narrow to bars 1 and 2 and return 2, or -1 without mergeHoles.
				if (mergeHoles && t > fstBar && t < lstBar)
					return hi;
				if (mergeHoles && t > lstBar && hi < limit)
					return hi + 1;
				if (mergeHoles && t < fstBar)
					return lo;
				return -1;
			}
			int middle = lo + ((hi-lo) / 2);
			long middleTime = dataProvider.GetBarOpenTime(middle);
            if (middleTime == 0) return -1;
			if (t == middleTime)
				return middle;
			if (t > middleTime)
				return FindBarIntervalTick(dataProvider, t, middle, hi, limit, mergeHoles);
			return FindBarIntervalTick(dataProvider, t, lo, middle, limit, mergeHoles);
		}


		/// <summary>
		/// Left-leaning variant that also requires nonzero close times. For two bars, any time from
		/// the first open up to the second open returns the first bar even without mergeHoles, so t
		/// = 250 with opens 100, 200, 300 gives 1.
		/// </summary>
		static int FindBarIntervalTick(IDataCacheAccessProvider dataProvider, long t, int lo, int hi, bool mergeHoles) {
			if ((hi - lo) == 0) {
				long fstBar = dataProvider.GetBarOpenTime(lo);
				if (fstBar == 0) return -1;
				if (t == fstBar)
					return lo;
				// With mergeHoles, a time before this lone bar steps back one bar unless it is bar
				// 0, and a time after it stays on it.
				if (mergeHoles && t < fstBar && lo > 0)
					return lo - 1;
				if (mergeHoles && t > fstBar)
					return lo;
				return -1;
			}
			if ((hi - lo) == 1) {
				long fstBar = dataProvider.GetBarOpenTime(lo);
				long fstClose = dataProvider.GetBarCloseTime(lo);
				long lstBar = dataProvider.GetBarOpenTime(hi);
				long lstClose = dataProvider.GetBarCloseTime(hi);
                if (fstBar == 0 || fstClose == 0 || lstBar == 0 || lstClose == 0) return -1;
				if (t >= fstBar && t < lstBar)
					return lo;
				if (t >= lstBar)
					return hi;
				if (mergeHoles && t >= fstClose && t < lstBar)
					return lo;
				if (mergeHoles && t > lstClose)
					return hi;
				if (mergeHoles && t < fstBar && lo > 0)
					return lo - 1;
				return -1;
			}
			int middle = lo + ((hi-lo) / 2);
			long middleTime = dataProvider.GetBarOpenTime(middle);
            if (middleTime == 0) return -1;
			if (t == middleTime)
				return middle;
			if (t > middleTime)
				return FindBarIntervalTick(dataProvider, t, middle, hi, mergeHoles);
			return FindBarIntervalTick(dataProvider, t, lo, middle, mergeHoles);
		}

		#endregion

		#region Work with series
		/// <summary>
		/// возвращает интервал бара, которому принадлежит время
		/// index == lo or Time > openTime/lo and Time <= closeTime/hi
		/// </summary>
		/// <param name="dataProvider"></param>
		/// <param name="time"></param>
		/// <returns></returns>
		public static int FindBarInterval(IDataCacheAccessProvider dataProvider, long time, bool mergeHoles, bool alignLeft) {
			int len = dataProvider.SeriesLength;
			if (len > 0) {
				if (alignLeft)
					return FindBarInterval(dataProvider, time, 0, len-1, mergeHoles);
				else
					return FindBarInterval(dataProvider, time, 0, len-1, len-1, mergeHoles);
			}
			return -1;
		}
		/// <summary>
		/// Like the tick search, except that a bar covers its open time up to, but not including,
		/// its close time; the binary search still compares open times only.
		/// </summary>
		static int FindBarInterval(IDataCacheAccessProvider dataProvider, long t, int lo, int hi, int limit, bool mergeHoles) {
			if (hi - lo == 0) {
				long fstBar = dataProvider.GetBarOpenTime(lo);
				long fstClose = dataProvider.GetBarCloseTime(lo);
                if (fstBar == 0 || fstClose == 0) return -1;
				if (t >= fstBar && t < fstClose)
					return lo;
				if (mergeHoles && t < fstBar)
					return lo;
				if (mergeHoles && t >= fstClose && lo < limit)
					return lo + 1;
				return -1;
			}
			if ((hi - lo) == 1) {
				long fstBar = dataProvider.GetBarOpenTime(lo);
				long fstClose = dataProvider.GetBarCloseTime(lo);
				long lstBar = dataProvider.GetBarOpenTime(hi);
				long lstClose = dataProvider.GetBarCloseTime(hi);
                if (fstBar == 0 || fstClose == 0 || lstBar == 0 || lstClose == 0) return -1;
				if (t >= fstBar && t < fstClose)
					return lo;
				if (t >= lstBar && t < lstClose)
					return hi;
				// In a gap between two bars, mergeHoles gives the later bar; e.g. bars [100,160),
				// [200,260), [300,360) with t = 270 narrow to bars 1 and 2 and return 2, and
				// without mergeHoles they return -1.
				if (mergeHoles && t >= fstClose && t < lstBar)
					return hi;
				if (mergeHoles && t > lstClose && hi < limit)
					return hi + 1;
				if (mergeHoles && t < fstBar)
					return lo;
				return -1;
			}
			int middle = lo + ((hi-lo) / 2);
			long middleTime = dataProvider.GetBarOpenTime(middle);
            if (middleTime == 0) return -1;
			if (t == middleTime)
				return middle;
			if (t > middleTime)
				return FindBarInterval(dataProvider, t, middle, hi, limit, mergeHoles);
			return FindBarInterval(dataProvider, t, lo, middle, limit, mergeHoles);
		}


		/// <summary>
		/// Left-leaning interval search: a gap goes to the earlier bar, so the same t = 270 returns
		/// 1, and a time before bar lo steps back one bar when lo is above 0.
		/// </summary>
		static int FindBarInterval(IDataCacheAccessProvider dataProvider, long t, int lo, int hi, bool mergeHoles) {
			if ((hi - lo) == 0) {
				long fstBar = dataProvider.GetBarOpenTime(lo);
				long fstClose = dataProvider.GetBarCloseTime(lo);
                if (fstBar == 0 || fstClose == 0) return -1;
				if (t >= fstBar && t < fstClose)
					return lo;
				if (mergeHoles && t < fstBar && lo > 0)
					return lo - 1;
				if (mergeHoles && t >= fstClose)
					return lo;
				return -1;
			}
			if ((hi - lo) == 1) {
				long fstBar = dataProvider.GetBarOpenTime(lo);
				long fstClose = dataProvider.GetBarCloseTime(lo);
				long lstBar = dataProvider.GetBarOpenTime(hi);
				long lstClose = dataProvider.GetBarCloseTime(hi);
                if (fstBar == 0 || fstClose == 0 || lstBar == 0 || lstClose == 0) return -1;
				if (t >= fstBar && t < fstClose)
					return lo;
				if (t >= lstBar && t < lstClose)
					return hi;
				if (mergeHoles && t >= fstClose && t < lstBar)
					return lo;
				if (mergeHoles && t > lstClose)
					return hi;
				if (mergeHoles && t < fstBar && lo > 0)
					return lo - 1;
				return -1;
			}
			int middle = lo + ((hi-lo) / 2);
			long middleTime = dataProvider.GetBarOpenTime(middle);
            if (middleTime == 0) return -1;
			if (t == middleTime)
				return middle;
			if (t > middleTime)
				return FindBarInterval(dataProvider, t, middle, hi, mergeHoles);
			return FindBarInterval(dataProvider, t, lo, middle, mergeHoles);

		}


		public static void GetMinMax(IDoubleArray minSeries, IDoubleArray maxSeries, out double min, out double max, int from, int count)
		{
			// The end index is clamped to minSeries.Count alone, so maxSeries must be at least as
			// long; with count 0, or with from at or beyond the end, both results stay NaN.
			int end = from + count;
			if (end > minSeries.Count)
				end = minSeries.Count;
			double mn = Double.NaN;
			double mx = Double.NaN;
			for (int i = from; i < end; ++i)
			{
				mx = PlaceholderType.Maxn(maxSeries[i], mx);
				mn = PlaceholderType.Minn(minSeries[i], mn); //if min=NaN and x != NaN mn=x
			}
			min = mn;
			max = mx;
		}
		static public void GetMinMax(IDoubleArray dataSeries, out double min, out double max, int from, int count)
		{
			int end = from + count;
			if (end > dataSeries.Count)
				end = dataSeries.Count;
			double mn = Double.NaN;
			double mx = Double.NaN;
			for (int i = from; i < end; ++i)
			{
				double v = dataSeries[i];
				mx = PlaceholderType.Maxn(v, mx);
				mn = PlaceholderType.Minn(v, mn); //if min=NaN and x != NaN mn=x
			}
			min = mn;
			max = mx;
		}
		static public void GetMinMax(IDataCacheAccessProvider dataProvider, int seriesIndex, out double min, out double max, int from, int count)
		{
			// Scans column seriesIndex of the provider across bars from through from + count - 1,
			// clamped to SeriesLength.
			int end = from + count;
			if (end > dataProvider.SeriesLength)
				end = dataProvider.SeriesLength;
			double mn = Double.NaN;
			double mx = Double.NaN;
			for (int i = from; i < end; ++i)
			{
				double v = dataProvider.GetSeriesValue(i, seriesIndex);
				mx = PlaceholderType.Maxn(v, mx);
				mn = PlaceholderType.Minn(v, mn); //if min=NaN and x != NaN mn=x
			}
			min = mn;
			max = mx;
		}

		/// <summary>
		/// Calculate Min and Max values over all series at the given index
		/// </summary>
		/// <param name="dataProvider"></param>
		/// <param name="min"></param>
		/// <param name="max"></param>
		/// <param name="index"></param>
		static public void GetMinMax(IDataCacheAccessProvider dataProvider, out double min, out double max, int index) {
			// Unlike the range scans, this one starts from MaxValue and MinValue, so with no
			// series, min comes back as Double.MaxValue and max as Double.MinValue.
			double mn = Double.MaxValue; //minimum(mn) search
			double mx = Double.MinValue; //maximum(mx) search
			int nSeries = dataProvider.SeriesCount;

			for (int i = 0; i < nSeries; i++) {
				double v = dataProvider.GetSeriesValue(index, i);
				mx = PlaceholderType.Maxn(v, mx);
				mn = PlaceholderType.Minn(v, mn);
			}
			min = mn;
			max = mx;
		}
		#endregion

		#region DataArray helpers
		/// <summary>
		/// Creates array. Use this method to insert generic type into tree. 
		/// As a result we can change genericarray structure without change tree.
		/// </summary>
		/// <param name="valueType"></param>
		/// <param name="capacity"></param>
		/// <returns></returns>
		public static object CreateArray(Type valueType, int capacity, bool valueArray) {
			// Types are matched exactly: Double, Int32, Int64 and Color each get their own series
			// class, and any other type, nullable forms included, yields null.
			if (valueType == typeof (Double))
				return new DoubleArrayAdapter(capacity, valueArray);
			if (valueType == typeof (Int32))
				return new IntArrayAdapter(capacity, valueArray);
			if (valueType == typeof (Int64))
				return new LongSeries(capacity, valueArray);
			if (valueType == typeof (Color))
				return new ColorSeries(capacity, valueArray);
			return null;
		}

		public static DoubleDataVector GetDoubleDataVector(List<double> dataList) {
			return DoubleDataVector.FromList(dataList);
		}
		public static DoubleDataVector GetDoubleDataVector(IDataCacheAccessProvider dataProvider, int dataProviderIndex) {
			return DoubleDataVector.FromProvider(dataProvider, dataProviderIndex);
		}
		public static DoubleDataVector GetDoubleDataVector(IDoubleArray doubleArray) {
			return DoubleDataVector.FromArray(doubleArray);
		}
		public static void ReleaseDoubleDataVector(DoubleDataVector dataList) {
			DoubleDataVector.Return(dataList);
		}
		#endregion
		public static string ParseLoginAccNumber(string name, bool parseLogin) {
			if (name != null) {
				// A vendor suffix is stripped first and re-added as "(vendor)" to whichever part
				// is returned.
				string vendorName = ParseVendorName(name);
				if (vendorName != "") {
					name = RemoveVendorName(name).Trim(); ;
					vendorName = '(' + vendorName + ')';
				}
				// Splitting on ':' gives three cases: one word returns the whole name; two words
				// return the login or the account part; more return the first word or the rest
				// joined without colons. E.g. "login:123(Srv)" with parseLogin false gives
				// "123(Srv)", and "a:b:c" gives "bc".
				string[] words = name.Split(':');
				if (words.Length == 1) //like "893484"
					return name + vendorName;
				else if (words.Length == 2) {
					if (parseLogin)
						return words[0] + vendorName; 
					else
						return words[1] + vendorName; 
				} else if (words.Length > 1) {
					if (parseLogin)
						return words[0] + vendorName;
					name = "";
					for (int i = 1; i < words.Length; i++) {
						name += words[i];
					}
					return name + vendorName;
				}
			}
			return null;
		}

		public static string ParseVendorName(string name) {
			string vendorName = "";
			// Everything after the first '(' is taken, every ')' is removed and the result is
			// trimmed; e.g. "user (Srv)" gives "Srv", and a name with no '(' or ending in it gives
			// an empty string.
			int startIndex = name != null ? name.IndexOf("(") : -1;
			
			if ((startIndex != -1) && (startIndex < name.Length - 1))
				{
					vendorName = name.Substring(startIndex+1);
					if (vendorName.Length > 0)
						vendorName = vendorName.Replace(")", "");
					if (vendorName.Length > 0)
						vendorName = vendorName.Trim();
				}
				return vendorName;
		}
		
		public static String RemoveVendorName(String name) {
			// Returns the trimmed text before the first '(', an empty string when the name starts
			// with it, and the name unchanged, untrimmed, when it has none.
			int startIndex = name != null ? name.IndexOf('(') : -1;
			if (startIndex < 0)
				return name;
			if (startIndex == 0)
				return "";
			return name.Substring(0,startIndex).Trim();
		}

		public static string[] ParseExposition(string name, string exp2Default) {
			// Splits on either slash; the second part falls back to exp2Default, and any parts
			// past two are dropped, e.g. "A/B/C" gives A and B.
			String[] parts = name.Split('/', '\\');
			return new String[]{
				parts[0],
				parts.Length > 1 ? parts[1] : exp2Default
			};
		}

    }
}
