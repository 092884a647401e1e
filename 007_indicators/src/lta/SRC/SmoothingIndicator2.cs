using System;
using System.Collections.Generic;

using interfaces;

using utils;
using Settings=Indicators.SmoothingSettings2;
using core;
using core.components;
using core;

namespace Indicators{
	class SmoothingIndicator2: AbstractIndicator {

		public override string ToString() {
			return  string.Concat( new object[] { TextStore.Ғ(),needCountLess,TextStore.ReadText4448x2(),needCount, GetSignature() } );

		}
        public override string Description {
			get{ return TextStore.ґ(); }
		}
		public override string Name {
			get{ return TextStore.Ґ(); }
		}
        /// <summary>
        /// Любой другой тип настроек нового добавляемого счётчика будем считать неверным
        /// </summary>
		public override bool CheckSettings( System.ICloneable settings ) {
			return settings is Settings;
		}
		public override System.ICloneable Settings {
			get {
				Settings settings = new Settings();
				settings.tj( this.needCountLess );
				settings.tk( this.needCount );
				settings.tl( this.needVarCount );
				settings.setDataProviderName( (SeriesObject)SourceSeries[ 0 ].Clone() );
				settings.setSignature( this.Signature );
				return settings;
			}
			set {
				Settings settings = value as Settings;
				if(settings != null) {
					lock( this ) {
						needCountLess = settings.ti();
						needCount = settings.tj();
						needVarCount = settings.tk();
	
						SetDataProvider( 0, settings.getDataProviderName() );
						Signature = settings.getSignature();
					}
					Recalculate();
				}
			}
		}
		internal SmoothingIndicator2( IDataCacheAccessControl aDataCache ):base( 1, aDataCache ) {
		}
		int needCountLess = 2;	// Не менее, чем
		int needCount = 30;		// Не менее, чем
		int needVarCount = 10;	// Не менее, чем
		/// <summary>
		/// Анализ новых данных
		/// </summary>
		public override void OnNewSeriesData( IDataCacheAccessProvider sender, long timePoint ) {
			lock( this ) {
				CheckDataProvider( sender, TextStore.ReadText2814x30() );
				int counter = sender.SeriesLength;
				if(counter >= needVarCount && counter >= needCountLess && counter >= needCount) {
					counter--;
					int first = counter - 1;
					double previous =  SeriesMath.ov( this, 0, ref first );
					if(  double.IsNaN( previous ) ) {
						SetData( counter,  SeriesMath.ow( SourceSeries[0], counter, needCount )  );
					}
					else {
						SetData( counter, SeriesMath.ov( SourceSeries[0], counter, needCountLess, needCount, needVarCount, previous ) );

					}
				}
				else
					// Значение недоступно
					SetData( counter - 1, double.NaN );
			}
			base.OnNewSeriesData( sender, timePoint );
		}
		public override void OnLoadingAccomplished( IDataCacheAccessProvider sender ) {
			lock( this ) {
				CheckDataProvider( sender, TextStore.ReadText2542x42() );
				int N = sender.SeriesLength;
				List<long> NotEqualsTime = new List<long>( N );
				List<long> EqualsTime = new List<long>( N );
				List<double> retv = new List<double>( N );
				SeriesMath.ov( SourceSeries[0], 0, N, needCountLess, needCount, needVarCount, retv, NotEqualsTime, EqualsTime  );
				SetSeries( retv, NotEqualsTime, EqualsTime );
			}
			base.OnLoadingAccomplished( sender );
		}
	}
}
