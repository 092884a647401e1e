/*
 * Builds one output series from two values that SeriesMath.ov derives from a single source series,
 * one using the fast period and start and one using the slow. The output is the fast value minus
 * the slow one when resultMode is 0, that difference as a percentage of the fast value when it is
 * 1, and NaN for any other mode. OnLoadingAccomplished fills the whole history. OnNewSeriesData
 * rewrites only the last bar. OnNextBar stores that bar's values in priorFast and priorSlow, and
 * both later calls pass them to ov. Setting Settings copies the parameters in and then runs
 * Recalculate.
 */
using System;
using System.Collections.Generic;
using core.components;
using core.utils;
using interfaces;
using interfaces.settings;
using System.Drawing;
using System.Threading;
using utils;

namespace Indicators{ 
internal partial class SpreadIndicator :AbstractIndicator {
	/// <summary>
	/// Only a MomentumSettings instance is accepted, which is the only type the Settings setter
	/// reads; anything else, including null, returns false.
	/// </summary>
	public override bool CheckSettings(ICloneable settings){
		if (settings is MomentumSettings)return true;
		return false;
	}

	public override ICloneable Settings{
		get{
			MomentumSettings settings=new MomentumSettings();
			SingleSettings sets=settings;

			sets.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
			sets.setSignature(Signature);
			settings.all(fastStart);
			settings.alk(fastPeriod);
			settings.aln(slowStart);
			settings.alm(slowPeriod);
			settings.alj(resultMode);
			return settings;
		}
		set{
			MomentumSettings settings = value as MomentumSettings;
			if (settings!= null){
				// Fields change under the same lock that OnNewSeriesData and OnLoadingAccomplished
				// take, so those calculations never see half-applied settings; Recalculate runs
				// after the lock is released.
				lock(this){
					SingleSettings sets=settings;
					SetDataProvider(0,sets.getDataProviderName() );
					Signature = sets.getSignature();
					fastStart=settings.all( );
					fastPeriod=settings.alk();
					slowStart=settings.aln( );
					slowPeriod=settings.alm( );
					resultMode=settings.ali( );
				} //lock
				Recalculate( );
			}
		}
	}

	public override string ToString(){
		return "\u0428\u0438\u0440\u0438\u043d\u0430 \u043e\u0445\u0432\u0430\u0442\u0430:"+fastPeriod+","+slowPeriod+GetSignature();
	}

	public override	string Description{
		get{
			return "\u041e\u0442\u043e\u0431\u0440\u0430\u0436\u0430\u0435\u0442 \u0448\u0438\u0440\u0438\u043d\u0443 \u043e\u0445\u0432\u0430\u0442\u0430 \u0430\u043d\u0430\u043b\u0438\u0437\u0438\u0440\u0443\u0435\u043c\u043e\u0433\u043e \u0438\u043d\u0442\u0435\u0440\u0432\u0430\u043b\u0430. \u0418\u0441\u043f\u043e\u043b\u044c\u0437\u0443\u0435\u0442\u0441\u044f \u0434\u043b\u044f \u043a\u043e\u043d\u0441\u0442\u0440\u0443\u0438\u0440\u043e\u0432\u0430\u043d\u0438\u044f \u0443\u043b\u0443\u0447\u0448\u0435\u043d\u043d\u043e\u0433\u043e \u0430\u043d\u0430\u043b\u0438\u0437\u0430";
		}
	}

	public override	string Name{
		get{
			return "\u0428\u0438\u0440\u0438\u043d\u0430 \u0431\u0430\u0440\u0430";
		}
	}

	public override bool PlaceInNewWindow{
		get{ 
			return true; 
		}
	}

	/// <summary>
	/// Series 0 keeps the base color and style; any other index gets dim gray here and style 1
	/// below.
	/// </summary>
	public override Color GetSeriesColor(int indexSeries){
		if (indexSeries==0)return base.GetSeriesColor( indexSeries );
		return Color.DimGray;
	}

	public override int GetSeriesStyle(int indexSeries){
		if (indexSeries==0)return base.GetSeriesStyle( indexSeries );
		return 1;
	}
	private int fastPeriod=10;
	private int slowPeriod=30;
	private int fastStart=0;
	private int slowStart=0;
	private int resultMode=0;
	/// <summary>
	/// NaN until a load or OnNextBar stores a value; each ov call passes it as the previous value
	/// for its period.
	/// </summary>
	private double priorFast = double.NaN;
	private double priorSlow = double.NaN;

	/// <summary>
	/// Declares one source series and adds one output series of capacity MAX_SERIES_CAPACITY, with
	/// its last value set to 0.
	/// </summary>
	internal SpreadIndicator(IDataCacheAccessControl control) : base(1, control) { 
		IDoubleArray data=(IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
		data.LastValue =0;
		
		AddSeries(data);
	}

	public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint){
		lock(this){
			IDataCacheAccessProvider dp=(IDataCacheAccessProvider)CheckDataProvider( sender, "dp" );
			int ser=SourceSeries[0].getSeriesIndex();
			// Only the last bar, index SeriesLength-1, is recomputed. In mode 1 a fast value of 0
			// yields an infinite or NaN point.
			int len=sender.SeriesLength-1;
			double o=SeriesMath.ov( dp, ser, len, fastPeriod, fastStart, priorFast );
			double c=SeriesMath.ov( dp, ser, len, slowPeriod, slowStart, priorSlow );
			if (resultMode==0){
				SetData( len, 0, o-c );
			} else if (resultMode==1){
				SetData( len, 0, 100*(o-c)/o );
			} else {
				SetData( len, 0, double.NaN );
			}
		}
		// The base handler is called after the lock is released.
		base.OnNewSeriesData( sender, timePoint );
	}
	
	public override void OnNextBar(IDataCacheAccessProvider sender){
		IDataCacheAccessProvider dp=(IDataCacheAccessProvider)CheckDataProvider( sender, "dp" );
		int ser=SourceSeries[0].getSeriesIndex();
		int len=sender.SeriesLength;
		priorFast=SeriesMath.ov( dp, ser, len-1, fastPeriod, fastStart, priorFast );
		priorSlow=SeriesMath.ov( dp, ser, len-1, slowPeriod, slowStart, priorSlow );
		base.OnNextBar( sender );
	}

	
	public override void OnLoadingAccomplished(IDataCacheAccessProvider sender){
		lock(this){
			IDataCacheAccessProvider dp=(IDataCacheAccessProvider)CheckDataProvider( sender, "dp" );
			int ser=SourceSeries[0].getSeriesIndex();
			int len=sender.SeriesLength;

			List<long> times=new	List<long>( len );
			List<long> znd=new List<long>( len );
			List<double> o=new List<double>(len);
			RecalcArgs args=new RecalcArgs(dp);
			args.SeriesIndex = ser;
			// The jt callback computes the slow values on a worker thread while the fast values
			// are computed on this thread. WaitOne blocks until args.Complete is signalled, and
			// the loop then reads len values from args.Bufer.
			SeparateThread.QueueUserWorkItem(new WaitCallback(jt),args);
			List<double> o2=new List<double>(len);
			SeriesMath.ov( dp, ser, 0,len, fastPeriod, fastStart, o2, null,null );
			((WaitHandle)args.Complete).WaitOne();
			List<double> o3=args.Bufer;
			for (int i=0;i<len;i++){
				times.Add( sender.GetBarOpenTime( i ) );
				znd.Add( sender.GetBarCloseTime( i ) );
				double op=o2[i];
				double cl=o3[i];
				if (resultMode==0){
					o.Add( op-cl );
				} else if (resultMode==1){
					o.Add(100*(op-cl)/op);
				} else {
					o.Add( double.NaN );
				}
			}
			// The next-to-last value becomes the prior because OnNewSeriesData recomputes the last
			// bar from it; with 5 bars, priorFast is o2[3]. With fewer than two values the prior
			// resets to NaN.
			if (o2.Count>1)priorFast=o2[o2.Count-2];
			else priorFast=double.NaN;
			if (o3.Count>1)priorSlow=o3[o3.Count-2];
			else priorSlow=double.NaN;
			List<List<double>> sd=new List<List<double>>();
			sd.Add( o );
			// Replaces the output with this one series, using each bar's open and close times.
			SetSeries( sd, times, znd );
		}
		base.OnLoadingAccomplished (sender);
	}
	}
}
