using System.Collections.Generic;
using core.interfaces;
using interfaces;

namespace core.data
{
	public delegate void UserDelegate(BaseDataCache sender, User user);
	public delegate void AccountDelegate(BaseDataCache sender, Account account);
	public delegate void InstrumentDelegate(BaseDataCache sender, InstrumentArgs args);
	public delegate void SubsribeDelegate(BaseDataCache sender, List<SubscribeArgs> args);
	public delegate void HistoryReloadDelegate(BaseDataCache sender, List<GetHistoryArgs> args);
	public delegate void OnConnectionDelegate(BaseDataCache sender, ConnectionStateArgs args);
	public delegate void OrderDelegate(BaseDataCache sender, Order order);
	public delegate void PositionDelegate(BaseDataCache sender, Position position);
	public delegate void NewsDelegate(BaseDataCache sender, News news);
	public delegate void NewsListDelegate(BaseDataCache sender, News[] news);
	public delegate void TextMessageDelegate(BaseDataCache sender, ChatMessage message);
	public delegate void AddPropertyDelegate(BaseDataCache sender, string key, object value);
	public delegate void EventDelegate(BaseDataCache sender, Event ev);
	public delegate void DataCacheListDelegate(List<BaseDataCache> dataCaches);
	public delegate void RemoveIndicatorDelegate(IDataCacheAccessProvider indicator);
}
