using System.Collections.Generic;
using core.data;

namespace App.Converters
{
	internal interface IBaseDataCacheSource
	{
		List<BaseDataCache> GetDataCaches();

		BaseDataCache DataCache { get; }
	}
}
