using System.Collections.Generic;
using interfaces;

namespace Indicators{ 
internal partial class SpreadIndicator {
	/// <summary>
	/// Slow average of the source series into the request's buffer.
	/// </summary>
	private void jt(object state){
		RecalcArgs args=(RecalcArgs)state;
		try{
			IDataCacheAccessProvider dp=args.DataProvider;
			List<double> slow=new List<double>( dp.SeriesLength );
			SeriesMath.ov( dp, args.SeriesIndex, 0, dp.SeriesLength, slowPeriod, slowStart, slow, null, null );
			args.Bufer=slow;
		} finally {
			args.Complete.Set();
		}
	}
	}
}
