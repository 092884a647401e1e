/*
 * Declares the contract for a source of series data. Values are read by a bar index or a DateTime,
 * together with a series index. The contract also covers value ranges over a span of bars,
 * per-series display attributes, conversion between user time and core time, and asynchronous
 * loading with a completion callback. Notifications arrive through methods that take another
 * provider as sender, and through two events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using core.data;

namespace interfaces
{
	/// <summary>
	/// A source of series data: an instrument's history cache or an indicator.
	/// </summary>
	public interface IDataCacheAccessProvider
	{
		string Name { get; }
		string Description { get; }
		ICloneable Settings { get; set; }
		bool Enabled { get; set; }
		DataType DataType { get; }
		int Period { get; }
		int BasePeriod { get; }
		Instrument Instrument { get; }
		TimeZone TimeZone { get; }
		IDataCacheAccessControl AccessControl { get; }
		object AccessSync { get; }
		SeriesObject[] SourceSeries { get; }
		/// <summary>
		/// Children share this interface, so providers can be nested into trees.
		/// </summary>
		List<IDataCacheAccessProvider> ChildIndicators { get; }
		int SeriesLength { get; }
		int RealSeriesLength { get; }
		int SeriesCount { get; }
		double DeltaValue { get; }
		bool DataReady { get; }
		bool PlaceInNewWindow { get; }
		bool UseColoredNodes { get; }
		int MaxOffset { get; }

		double GetSeriesValue(int indexDateTime, int indexSeries);
		double GetSeriesValue(DateTime dateTime, int indexSeries);
		/// <summary>
		/// The value comes back as the result, and the bar it belongs to comes back through
		/// indexDateTime.
		/// </summary>
		double GetLastSeriesValue(int indexSeries, out int indexDateTime);
		long GetBarOpenTime(int index);
		long GetBarCloseTime(int index);
		DateTime GetSeriesDateTime(int indexDateTime);
		/// <summary>
		/// Because dateTime is passed by ref, an implementation can write back an adjusted time
		/// along with the returned index.
		/// </summary>
		int GetIndexOfDateTime(ref DateTime dateTime, bool alignLeft);
		void GetMinMax(out double min, out double max, int from, int count);
		/// <summary>
		/// This overload also reports maxVolume; the next one restricts the range to a single
		/// series.
		/// </summary>
		void GetMinMax(out double min, out double max, out double maxVolume, int from, int count);
		void GetMinMax(out double min, out double max, int from, int count, int indexSeries);
		string GetSeriesName(int indexSeries);
		string GetSeriesShortName(int indexSeries);
		string GetSeriesDescr(int indexSeries);
		Color GetSeriesColor(int indexSeries);
		int GetSeriesStyle(int indexSeries);
		int GetSeriesWidth(int indexSeries);
		string GetSeriesHintTip(DateTime dateTime, int indexSeries);
		Color GetSeriesNodeColor(int indexDateTime, int indexSeries);
		DateTime ToUserTime(DateTime dt);
		DateTime ToCoreTime(DateTime dt);
		string FormatValue(double price);

		/// <summary>
		/// The sender is typed as this same interface, so providers can pass these notifications
		/// along to one another.
		/// </summary>
		void OnNextBar(IDataCacheAccessProvider sender);
		void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint);
		void OnLoadingStart(IDataCacheAccessProvider sender);
		void OnLoadingAccomplished(IDataCacheAccessProvider sender);
		void SetDataProvider(int index, SeriesObject newSeries);
		/// <summary>
		/// The two overloads bound loading either by a time span or by a count, and both report
		/// completion through the loadingAccomplished handler.
		/// </summary>
		void LoadData(DateTime startTime, TimeSpan loadTimePeriod, bool forceDownload, EventHandler loadingAccomplished);
		void LoadData(DateTime startTime, int count, bool forceDownload, EventHandler loadingAccomplished);
		void CancelLoadData();
		double GetLoadingDataPercent();
		void Recalculate();
		int GetOffset(int seriesIndex);
		void SetOffset(int seriesIndex, int value);
		double GetMultiplier(int seriesIndex);
		void SetMultiplier(int seriesIndex, double value);

		event EventHandler NextBar;
		event EventHandler NewSeriesData;
	}
}
