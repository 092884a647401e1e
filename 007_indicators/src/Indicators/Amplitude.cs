/*
 * Computes two chart indicators from a source data series and defines a settings class with four
 * integer values. The indicators share one pattern. Settings are read into a new settings object
 * and written back from one. After loading finishes, OnLoadingAccomplished rebuilds every bar from
 * the provider. On each later update, OnNewSeriesData recomputes only the last bar. Both callbacks
 * do their work inside lock(this), the same lock the Settings setters take. They then call the
 * base method after releasing it. Bars before the first full window of period bars are stored as
 * NaN.
 */
using System; using System.Drawing; using core.components; using controls.settings; using utils.settings; using interfaces; using interfaces.settings;
namespace Indicators
{
	/// <summary>
	/// Produces one output series, passed as 1 to the base constructor. For each bar it stores max
	/// minus min, the two outputs SeriesMath.ov returns for source series 0 over period bars ending
	/// at that bar.
	/// </summary>
	class   PeriodIndicator   :   core.components.AbstractIndicator
	{
		public   override   bool   CheckSettings   (   System  .  ICloneable   settings   )
		{return   settings   is   PeriodSettings3;}
		/// <summary>
		/// The getter builds a new PeriodSettings3 from a Clone of the first source series object,
		/// the signature and the current period.
		/// </summary>
		public   override  System  .  ICloneable   Settings
		{
			get
			{
				var res=new   PeriodSettings3   (   )   ;
				res  .  setDataProviderName   (   (SeriesObject)this  .  SourceSeries [  0  ]  .  Clone(   )   )   ;
				res  .  setSignature   (   Signature   )   ;
				res  .  Period   (   this  .  period   )   ;
				return   res;
			}
			set
			{
				// Values that are not PeriodSettings3 are silently ignored, so nothing changes and
				// no recalculation runs.
				var w=value  as   PeriodSettings3;
				if   (   w  !=null   )
				{
					// Fields change under the same lock the data callbacks hold, so a callback
					// never sees a new provider paired with an old period.
					lock   (   this   )
					{
						this  .  SetDataProvider   (   0   ,   w  .  getDataProviderName   (   )   )   ;
						this  .  Signature   =   w  .  getSignature   (   );
						period=  w  .  Period   (   )   ;
					}
					// Recalculate runs after the lock is released, once all three fields are set.
					Recalculate   (   )   ;
				}
			}
		}
		public   override  System  .  String   ToString   (   )
		{
			// Joins a text, the period and the signature; with the default period of 25, "25" sits
			// between the text and the signature.
			return   TextStore   .  О   (   )   +   period   +   GetSignature   (   )   ;
		}
		public   override  System  .  String   Description
		{
			get
			{
				return   TextStore   .  Н   (   )   ;
			}
		}
		public   override  System  .  Boolean   PlaceInNewWindow
		{
			get
			{
				return   true   ;
			}
		}
		/// <summary>
		/// Series 0 is drawn blue; any other index falls back to the base colour.
		/// </summary>
		public   override  System  .  Drawing  .  Color   GetSeriesColor   (   System  .  Int32   indexSeries   )
		{
			if   (   indexSeries   ==0   )
			{
				return   System  .  Drawing  .  Color   .  Blue   ;
			}
			return   base  .  GetSeriesColor   (   indexSeries   )   ;
		}
		public   override  System  .  Int32   GetSeriesStyle   (   System  .  Int32   indexSeries   )
		{
			if   (   indexSeries   ==0   )
			{
				return   5   ;
			}
			return   base  .  GetSeriesStyle   (   indexSeries   )   ;
		}
		public   override  System  .  String   Name
		{
			get
			{
				return   TextStore   .  М   (   )   ;
			}
		}
		/// <summary>
		/// Window length in bars; with 25, bars 0 to 24 hold NaN and bar 25 is the first with a
		/// value.
		/// </summary>
		int   period=25   ;
		internal   PeriodIndicator   (   IDataCacheAccessControl   t   )  :  base  (   1   ,   t   )  {   }
		public   override   void   OnNewSeriesData   (   IDataCacheAccessProvider   sender   ,   System  .  Int64   timePoint   )
		{
			lock   (   this   )
			{
				IDataCacheAccessProvider   dat=(IDataCacheAccessProvider   )   CheckDataProvider   (   sender   ,   TextStore   .  ReadText2814x30   (   )   )   ;
				int   ssi=SourceSeries   [   0   ]  .  getSeriesIndex(   )   ;
				// The last index comes from this indicator's own SeriesLength, not from the
				// sender's length.
				int   i=SeriesLength-1   ;
				if   (   i>=period   )
				{
					// Only the newest bar is recomputed; earlier bars keep the values from the
					// full load.
					SeriesMath  .  ov(   dat   ,   ssi   ,   i   ,period   ,   out   double   max   ,   out   double   min   )   ;
					SetData   (   i   ,max-min   )   ;
				}
				else
				{
					SetData   (   i   ,   0   ,   double   .   NaN   )   ;
				}
			}
			// The base handler runs outside the lock, after the new value is stored.
			base.OnNewSeriesData(sender,timePoint);
		}
		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			lock (this )
			{
				IDataCacheAccessProvider   tar=(IDataCacheAccessProvider   )   CheckDataProvider   (   sender   ,   TextStore   .  ReadText2542x42   (   )   )   ;
				int   ssi=SourceSeries [   0   ]  .  getSeriesIndex(   )   ;
				int   length=sender.SeriesLength   ;
				System  .  Collections  .  Generic  .  List   <   long   >   openTime=new   System  .  Collections  .  Generic  .  List   <   long   >   (   length   )   ;
				System  .  Collections  .  Generic  .  List   <   long   >   closeTime=new   System  .  Collections  .  Generic  .  List   <   long   >   (   length   )   ;
				var l=new   System  .  Collections  .  Generic  .  List   <   double   >   (   length   )   ;
				// Walks every bar of the sender, collecting its open and close times alongside the
				// value so the three lists stay aligned by index.
				for   (   int   k=0   ;   k<length   ;   ++   k   )
				{
					openTime.Add (tar.GetBarOpenTime (k))   ;
					closeTime.Add (tar.GetBarCloseTime (k))   ;
					if   (   k>=period   )
					{
						SeriesMath  .  ov(   tar   ,   ssi   ,   k   ,period   ,   out   double   max   ,   out   double   min   )   ;
						l  .Add   (   max-min   )   ;
					}
					else{l.Add (   double.NaN   );}
				}
				// Replaces the whole output series at once with the values and their bar times.
				SetSeries(l,openTime,closeTime);
			}
			base.OnLoadingAccomplished(sender);
		}
	}
}
namespace Indicators
{
	/// <summary>
	/// Produces three series: 0 is the upper band, 1 the lower band and 2 the middle value computed
	/// by SeriesMath.ov with period and maMethod.
	/// </summary>
	class   BandIndicator2   :   core.components.AbstractIndicator
	{
		int   maMethod   ;
		public   override  System  .  String   Description
		{
			get
			{
				return   TextStore   .  Й   (   )   ;
			}
		}
		/// <summary>
		/// Only series 0 and 1 have a description; series 2 and any other index get an empty
		/// string.
		/// </summary>
		public   override  System  .  String   GetSeriesDescr   (   System  .  Int32   indexSeries   )
		{
			if   (   indexSeries   ==0   )
			{
				return   TextStore   .  ί   (   )   ;
			}
			if   (   indexSeries   ==1   )
			{
				return   TextStore   .  ΰ   (   )   ;
			}
			return   ""	;
		}
		public   override  System  .  String   GetSeriesName   (   System  .  Int32   indexSeries   )
		{
			if   (   indexSeries   ==0   )
			{
				return   TextStore   .  ί   (   )   ;
			}
			if   (   indexSeries   ==1   )
			{
				return   TextStore   .  ΰ   (   )   ;
			}
			return   ""	;
		}
		public   override  System  .  String   GetSeriesShortName   (   System  .  Int32   indexSeries   )
		{
			if   (   indexSeries   ==0   )
			{
				return   TextStore   .  ά   (   )   ;
			}
			if   (   indexSeries   ==1   )
			{
				return   TextStore   .  έ   (   )   ;
			}
			return   ""	;
		}
		/// <summary>
		/// Series 0 uses style 6; every other series uses 0.
		/// </summary>
		public   override  System  .  Int32   GetSeriesStyle   (   System  .  Int32   indexSeries   )
		{
			if   (   indexSeries   ==0   )
			{
				return   6   ;
			}
			return   0   ;
		}
		public   override  System  .  Drawing  .  Color   GetSeriesColor   (   System  .  Int32   indexSeries   )
		{
			// All series share one colour with alpha 170 of 255, so they are drawn partly
			// transparent.
			return   System.Drawing.Color.FromArgb (170,57,66,148)   ;
		}
		public   override  System  .  String   Name
		{
			get
			{
				return   TextStore   .  И   (   )   ;
			}
		}
		public   override   bool   CheckSettings   (   System  .  ICloneable   settings   )
		{return   settings   is   OscillatorSettings3;}
		/// <summary>
		/// Round-trips period, maMethod and the two band factors through OscillatorSettings3; the
		/// setter behaves like the period indicator's, ignoring other types and recalculating
		/// outside the lock.
		/// </summary>
		public   override  System  .  ICloneable   Settings
		{
			get
			{
				var res=new   OscillatorSettings3   (   )   ;
				res  .  setDataProviderName   (   (SeriesObject)this  .  SourceSeries [  0  ]  .  Clone(   )   )   ;
				res  .  setSignature   (   Signature   )   ;
				res  .  Period   (   this  .  period   )   ;
				res  .  MaMethod   (   this  .  maMethod   )   ;
				res  .  UpperFactor   (   this  .  upperPercent   )   ;
				res  .  LowerFactor   (   this  .  lowerPercent   )   ;
				return   res;
			}
			set
			{
				var w=value  as   OscillatorSettings3;
				if   (   w  !=null   )
				{
					lock   (   this   )
					{
						this  .  SetDataProvider   (   0   ,   w  .  getDataProviderName   (   )   )   ;
						this  .  Signature   =   w  .  getSignature   (   );
						period=  w  .Period   (   )   ;
						maMethod=  w  .MaMethod   (   )   ;
						upperPercent=  w  .UpperFactor   (   )   ;
						lowerPercent=  w  .LowerFactor   (   )   ;
					}
					Recalculate   (   )   ;
				}
			}
		}
		int   period=15   ;
		/// <summary>
		/// These are fractions, not percents: 0.03 gives multipliers of 1.03 for the upper band and
		/// 0.97 for the lower.
		/// </summary>
		double   upperPercent=0.03   ,   lowerPercent=0.03   ;
		internal   BandIndicator2   (   IDataCacheAccessControl   tro   )  :  base  (   3   ,   tro   )  {   }
		public   override   void   OnNewSeriesData   (   IDataCacheAccessProvider   sender   ,   System  .  Int64   timePoint   )
		{
			lock   (   this   )
			{
				IDataCacheAccessProvider   dat=(IDataCacheAccessProvider   )   CheckDataProvider   (   sender   ,   TextStore   .  ReadText2814x30   (   )   )   ;
				// The last index comes from the sender's SeriesLength here.
				int   i=sender  .  SeriesLength   -   1   ;
				int   ssi=SourceSeries [   0   ]  .  getSeriesIndex(   )   ;
				// Reads this indicator's own series 2 at the previous bar and passes it to the
				// next ov call with period and maMethod.
				double   av=  SeriesMath  .  ov   (   (IDataCacheAccessProvider   )this   ,   2   ,   i-1   )   ;
				double   ds= SeriesMath.ov(   dat   ,   ssi   ,   i   ,   period   ,   maMethod   ,   av   )   ;
				// With ds = 100 and both factors at 0.03, series 0 gets 103, series 1 gets 97 and
				// series 2 gets 100; before period bars all three are NaN.
				if   (   i>=period   )
				{
					SetData   (   i   ,  1   ,  (1-lowerPercent)*ds   )   ;
					SetData   (   i   ,   0   ,   (1+upperPercent) *ds  )   ;SetData(i,2,ds);
				}
				else
				{
					SetData   (   i  ,   1  ,   double   .  NaN   )   ;
					SetData   (   i  ,   0  ,   double  .   NaN   )   ;
					SetData   (   i   ,   2   ,   double   .  NaN   )   ;
				}
			}
			base.OnNewSeriesData(sender,timePoint);
		}
		public   override   void   OnLoadingAccomplished   (   IDataCacheAccessProvider   sender   )
		{
			lock   (   this   )
			{
				IDataCacheAccessProvider   tar=(IDataCacheAccessProvider   )   CheckDataProvider   (   sender   ,   TextStore   .  ReadText2542x42   (   )   )   ;
				int   i=SourceSeries [ 0 ].getSeriesIndex();
				int   length=sender  .  SeriesLength   ;
				System  .  Collections  .  Generic  .  List   <   long   >   openTime=new   System  .  Collections  .  Generic  .  List   <   long   >   (   length   )   ;
				System  .  Collections  .  Generic  .  List   <   long   >   cl=new   System  .  Collections  .  Generic  .  List   <   long   >   (   length   )   ;
				var   o=new   System  .  Collections  .  Generic  .  List   <   double   >   (   length   )   ;
				var   p=new   System  .  Collections  .  Generic  .  List   <   double   >   (   length   )   ;
				var q=new   System  .  Collections  .  Generic  .  List   <   double   >   (   length   )   ;
				// The three lists start empty; the loop below reads q[k] for every k below length,
				// so q must hold at least length values after this call.
				SeriesMath.ov (   tar   ,   i   ,   0   ,   length,   period,   maMethod,q,openTime,cl   )   ;
				// Builds the upper and lower bands from the middle value, with NaN for the first
				// period bars.
				for   (   int   k=0   ;   k<length   ;   ++   k   )
				{
					double   value=q [   k   ]   ;
					if   (   k>=period   )
					{
						p  .Add   (   (1-lowerPercent)*value   )   ;o.Add((1+upperPercent)*value);
					}
					else
					{
						p.Add (   double   .   NaN   )   ;
						o.Add (   double.NaN   )   ;
					}
				}
				// The list order must match the indices OnNewSeriesData writes to: o is series 0,
				// p is series 1 and q is series 2.
				var   a=new   System.Collections.Generic.List<System.Collections.Generic.List<double>>();
				a  .  Add   (   o   )   ;
				a  .  Add   (   p   )   ;
				// q is stored as returned, so series 2 keeps its values for the warm-up bars,
				// where the bands hold NaN.
				a  .  Add   (q   )   ;
				SetSeries   (   a   ,   openTime   ,   cl   )   ;
			}
			base.OnLoadingAccomplished(sender);
		}
	}
}
namespace Indicators
{
	/// <summary>
	/// Registers the class as a settings page and a converter under the keys shown.
	/// </summary>
	[   controls  .  settings  .  TabPageAttribute   (   "lta001"   ,   "lta001"   )   ]
	[   controls  .  settings  .  SettingsAttribute   (   "lta046"   ,   typeof   (   IndicatorSettings2   )   )   ]
	[   utils.settings.ClassConverterAttribute   (   "lta046"   ,   typeof   (   IndicatorSettings2   )  )   ]
	internal   class   IndicatorSettings2   :   interfaces.settings.SingleSettings
	{
		public   IndicatorSettings2   (   )  {   }
		/// <summary>
		/// Backing fields for A, B, C and D in that order; all default to 0.
		/// </summary>
		int   week   ,   day   ,   hour   ,   minute   ;
		/// <summary>
		/// Copies the four integers and the signature; the data provider is cloned, and a null
		/// provider stays null.
		/// </summary>
		public   override  System  .  Object   Clone   (   )
		{
			IndicatorSettings2   res   =   new   IndicatorSettings2   (   )   ;
			res  .  week=  week   ;   res  .  day=  day   ;
			res  .  hour=  hour   ;   res  .  minute=  minute   ;
			res.DataProvider =   DataProvider   !=null   ?   (   SeriesObject   )DataProvider  .  Clone(   )   :null   ;
			res  .Signature=  Signature   ;
			return   res   ;
		}

		/// <summary>
		/// A reads and writes week and is shown under the key ind.fastPeriod.
		/// </summary>
		[LocalizedDisplayName(10, "ind.fastPeriod")]
		[LocalizedCategory(2, "lta001")]
		public int A
		{
			[XmlValueCoverter("ind.fastPeriod", typeof(int), 1)]
			get { return week; }
			[XmlValueCoverter("ind.fastPeriod", typeof(int), 2)]
			set { week = value; }
		}

		/// <summary>
		/// B reads and writes day and is shown under the key ind.fastMethod.
		/// </summary>
		[LocalizedDisplayName(11, "ind.fastMethod")]
		[LocalizedCategory(2, "lta001")]
		public int B
		{
			[XmlValueCoverter("ind.fastMethod", typeof(int), 1)]
			get { return day; }
			[XmlValueCoverter("ind.fastMethod", typeof(int), 2)]
			set { day = value; }
		}

		/// <summary>
		/// C reads and writes hour and is shown under the key ind.slowPeriod.
		/// </summary>
		[LocalizedDisplayName(12, "ind.slowPeriod")]
		[LocalizedCategory(2, "lta001")]
		public int C
		{
			[XmlValueCoverter("ind.slowPeriod", typeof(int), 1)]
			get { return hour; }
			[XmlValueCoverter("ind.slowPeriod", typeof(int), 2)]
			set { hour = value; }
		}

		/// <summary>
		/// D reads and writes minute and is shown under the key ind.slowMethod.
		/// </summary>
		[LocalizedDisplayName(13, "ind.slowMethod")]
		[LocalizedCategory(2, "lta001")]
		public int D
		{
			[XmlValueCoverter("ind.slowMethod", typeof(int), 1)]
			get { return minute; }
			[XmlValueCoverter("ind.slowMethod", typeof(int), 2)]
			set { minute = value; }
		}
	}
}
