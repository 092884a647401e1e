/*
 * Holds a recalculation request for one data provider and series, together with its result buffer
 * or exception. Complete starts unsignaled, for code that waits on the result. Only Bufer is
 * accessed under a lock on this object.
 */
using System;
using System.Threading;
using System.Collections.Generic;


namespace interfaces
{
	public class RecalcArgs
	{
		ManualResetEvent reset;

		IDataCacheAccessProvider dataProvider;
		int seriesIndex;
		List<double> bufer;
		Exception exception;

		public ManualResetEvent Complete
		{
			get { return reset; }
		}

		public IDataCacheAccessProvider DataProvider
		{
			get { return dataProvider; }
			set { dataProvider = value; }
		}

		public int SeriesIndex
		{
			get { return seriesIndex; }
			set { seriesIndex = value; }
		}

		public List<double> Bufer
		{
			get { lock( this ) return bufer; }
			set { lock( this ) bufer = value; }
		}

		public Exception Exception
		{
			get { return exception; }
			set { exception = value; }
		}

		public RecalcArgs( IDataCacheAccessProvider dataProvider )
		{
			this.dataProvider = dataProvider;
			reset = new ManualResetEvent( false );
		}
	}
}
