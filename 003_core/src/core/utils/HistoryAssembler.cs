/*
 * Static entry points for history data. Each one passes its arguments unchanged to the method of
 * the same name on Placeholder and returns that method's result, if it has one. No state is kept
 * in this class, so every call's effect comes from Placeholder.
 */
using System;
using System.Collections.Generic;
using App.Collections;

namespace core.utils
{
	/// <summary>
	/// ƒанный класс предназначен дл¤ обработки исторических данных
	/// от котировщика.
	/// </summary>
	public class HistoryAssembler
	{
		/// <summary>
		/// The period is forwarded as given, and the resulting length in ticks comes from
		/// Placeholder.
		/// </summary>
		public static long BarLengthTick(int period)
		{
			return Placeholder.BarLengthTick( period );
		}



		/// <summary>
		/// The time zone is passed through unchanged, so the index is computed in whatever zone the
		/// caller supplies.
		/// </summary>
		public static int GetFutureIndex(long baseTime, long futureTime, int period, TimeZone timeZone)
		{
			return Placeholder.GetFutureIndex( baseTime, futureTime, period, timeZone );
		}

		public static long GetOpenFutureTime(long baseTime, TimeZone timeZone, int period, int count)
		{
			return Placeholder.GetOpenFutureTime( baseTime, timeZone, period, count );
		}

		public static long GetCloseFutureTime(long baseTime, TimeZone timeZone, int period, int count)
		{
			return Placeholder.GetCloseFutureTime( baseTime, timeZone, period, count );
		}

		/// <summary>
		/// dateTimeList is the caller's own list object, so anything Placeholder adds to it is
		/// still there after the call.
		/// </summary>
		public static void FillOpenTimeLine(List<DateTime> dateTimeList, int period, TimeZone timeZone, int count )
		{
			Placeholder.FillOpenTimeLine( dateTimeList, period, timeZone, count );
		}

		/// <summary>
		/// lastTickCounter is passed on by reference, so any change Placeholder makes to it is seen
		/// by the caller. The new lists are the caller's objects, so entries written there also
		/// reach the caller.
		/// </summary>
		public static void CreateTickIntervalHistory(TimeZone timeZone, 
																	int ticksCount,
																	ref int lastTickCounter,
																	List<double> priceList, 
																	List<int> volumeList,
																	List<long> openTimeLine,
																	List<List<double>> newDataList,
																	List<int> newVolumeList, 
																	List<long> newOpenTimeLine,
																	List<long> newCloseTimeLine)
		{
			Placeholder.CreateTickIntervalHistory( timeZone,
																	ticksCount,
																	ref lastTickCounter,
																	priceList,
																	volumeList,
																	openTimeLine,
																	newDataList,
																	newVolumeList,
																	newOpenTimeLine,
																	newCloseTimeLine );
		}

		/// <summary>
		/// This overload takes input already grouped as one list of doubles per entry. The compiler
		/// chooses it over the bidList overload from the static type of the data argument.
		/// </summary>
		public static void CreateBarIntervalHistory(TimeZone timeZone,
																  int period,
																  List<List<double>> dataList,
																  List<int> volumeList,
																  List<long> openTimeLine,
																  List<List<double>> newDataList,
																  List<int> newVolumeList, 
																  List<long> newOpenTimeLine,
																  List<long> newCloseTimeLine)
		{
			Placeholder.CreateBarIntervalHistory( timeZone,
																	period,
																	dataList,
																	volumeList,
																	openTimeLine,
																	newDataList,
																	newVolumeList, 
																	newOpenTimeLine,
																	newCloseTimeLine );
		}

		/// <summary>
		/// This overload takes a flat list of bid prices and forwards to Placeholder's matching
		/// overload.
		/// </summary>
		public static void CreateBarIntervalHistory(TimeZone timeZone,
																  int period,
																  List<double> bidList,
																  List<int> volumeList,
																  List<long> openTimeLine,
																  List<List<double>> newDataList,
																  List<int> newVolumeList, 
																  List<long> newOpenTimeLine,
																  List<long> newCloseTimeLine)
		{
			Placeholder.CreateBarIntervalHistory( timeZone,
																	period,
																	bidList,
																	volumeList,
																	openTimeLine,
																	newDataList,
																	newVolumeList, 
																	newOpenTimeLine,
																	newCloseTimeLine );
		}

		/// <summary>
		/// Unlike ProcessRawHistory, this takes no period. All four lists are the caller's objects,
		/// so changes Placeholder makes to them are visible after the call.
		/// </summary>
		public static void ProcessRawTickHistory(List<List<double>> dataList,
																 List<int> volumeList,
																 List<long> openTimeLine,
																 List<long> closeTimeLine)
		{
			Placeholder.ProcessRawTickHistory( dataList,
																volumeList,
																openTimeLine,
																closeTimeLine );
		}

		public static void ProcessRawHistory(int period,
															 List<List<double>> dataList,
															 List<int> volumeList,
															 List<long> openTimeLine,
															 List<long> closeTimeLine)
		{
			Placeholder.ProcessRawHistory( period,
															dataList,
															volumeList,
															openTimeLine,
															closeTimeLine );
		}

		/// <summary>
		/// Only the data list is handed on; volumes and time lines take no part in this call.
		/// </summary>
		public static void ProcessBarHistory(List<List<double>> dataList)
		{
			Placeholder.ProcessBarHistory(dataList);
		}

	}
}
