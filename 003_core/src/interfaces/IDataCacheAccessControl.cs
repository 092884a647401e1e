using System;
using System.Collections;
using System.Collections.Generic;
using core;
using core.data;
using core.interfaces;

namespace interfaces
{
	/// <summary>
	/// The program's access point to the data of every connection (implemented by core.MultiDataCache).
	/// </summary>
	public interface IDataCacheAccessControl
	{
		SessionSettings Settings { get; }
		bool IsSingleConnection { get; }
		string[] ActiveVendors { get; }
		BaseDataCache[] DataCaches { get; }
		BaseDataCache[] ActiveCaches { get; }
		List<Instrument> InstrumentList { get; }
		List<User> Traders { get; }
		int TradableAccountsCount { get; }
		Instrument GetInstrument(string name);

		#region indicators
		IDataCacheAccessProvider GetDataProvider(string name, int period, int basePeriod);
		IDataCacheAccessProvider GetDataIndicator(string name, IDataCacheAccessProvider dataSource, ICloneable settings);
		IDataCacheAccessProvider GetDataIndicator(string name, SeriesObject sourceSeries, ICloneable settings);
		IDataCacheAccessProvider GetDataIndicator(string name, List<SeriesObject> sourceSeries, ICloneable settings);
		IDataCacheAccessProvider GetDataIndicator(string name, List<IDataCacheAccessProvider> dataSource, ICloneable settings);
		bool RemoveDataIndicator(IDataCacheAccessProvider dataSource, bool forceDelete);
		Hashtable GetKnownIndicators();
		List<string> GetKnownAlerts();
		string GetIndicatorDescription(string name);
		#endregion

		#region trading
		ResponseEventArgs PlaceOrder(string vendorName, object sender, ParamEventArgs args);
		ResponseEventArgs ReplaceOrder(string vendorName, object sender, ParamEventArgs args);
		ResponseEventArgs ClosePosition(string vendorName, object sender, ParamEventArgs args);
		ResponseEventArgs CancelOrder(string vendorName, object sender, ParamEventArgs args);
		ResponseEventArgs SetAction(string vendorName, object sender, ParamEventArgs args);
		ResponseEventArgs GetReport(string vendorName, object sender, ParamEventArgs args);
		DateTime GetServerTime(string vendorName);
		#endregion

		event PositionDelegate AddPositionEvent;
		event PositionDelegate RemovePositionEvent;
		event OrderDelegate AddOrderEvent;
		event OrderDelegate RemoveOrderEvent;
		event EventHandler OnLoadEvent;
		event DataCacheListDelegate OnRemoveDataCacheEvent;
		event EventDelegate OnAddEventHistoryEvent;
		event NewsDelegate OnNewsAddEvent;
		event TextMessageDelegate OnAddTextMessageEvent;
	}
}
