namespace core
{
	/// <summary>
	/// Handler of a data cache (loaded or removed), invoked on the panel's thread by its DynamicInvoker
	/// </summary>
	internal delegate void DataCacheDelegate(core.data.BaseDataCache dataCache);
}
