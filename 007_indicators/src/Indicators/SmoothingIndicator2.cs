/*
 * Maintains a single output series computed from source series 0, driven by fast, slow and
 * efficiency periods. The Settings setter, OnNewSeriesData and OnLoadingAccomplished all take
 * lock(this), so period changes and data updates do not interleave. A new bar computes only its
 * last point, chaining from the indicator's own previous value. A finished load rebuilds the whole
 * series in one SeriesMath.ov pass. Each callback hands on to the base handler only after
 * releasing the lock.
 */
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
			return  string.Concat( new object[] { TextStore.Ғ(),fastPeriod,TextStore.ReadText4448x2(),slowPeriod, GetSignature() } );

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
		/// <summary>
		/// Builds a fresh settings object on every read, so edits to it take effect only when it is
		/// assigned back. It carries a Clone() of source series 0.
		/// </summary>
		public override System.ICloneable Settings {
			get {
				Settings settings = new Settings();
				settings.FastPeriod( this.fastPeriod );
				settings.SlowPeriod( this.slowPeriod );
				settings.EfficiencyPeriod( this.efficiencyPeriod );
				settings.setDataProviderName( (SeriesObject)SourceSeries[ 0 ].Clone() );
				settings.setSignature( this.Signature );
				return settings;
			}
			// A null or foreign settings type is ignored without error. Recalculate runs after the
			// lock is released.
			set {
				Settings settings = value as Settings;
				if(settings != null) {
					lock( this ) {
						fastPeriod = settings.FastPeriod();
						slowPeriod = settings.SlowPeriod();
						efficiencyPeriod = settings.EfficiencyPeriod();
	
						SetDataProvider( 0, settings.getDataProviderName() );
						Signature = settings.getSignature();
					}
					Recalculate();
				}
			}
		}
		internal SmoothingIndicator2( IDataCacheAccessControl aDataCache ):base( 1, aDataCache ) {
		}
		/// <summary>
		/// With these defaults, a bar is computed only once SeriesLength reaches 30, the largest of
		/// the three periods.
		/// </summary>
		int fastPeriod = 2;	// Не менее, чем
		int slowPeriod = 30;		// Не менее, чем
		int efficiencyPeriod = 10;	// Не менее, чем
		/// <summary>
		/// Анализ новых данных
		/// </summary>
		public override void OnNewSeriesData( IDataCacheAccessProvider sender, long timePoint ) {
			lock( this ) {
				CheckDataProvider( sender, TextStore.ReadText2814x30() );
				int counter = sender.SeriesLength;
				// Example with defaults: lengths 1 to 29 write NaN at index length-1. At length
				// 30, counter becomes index 29, and the previous value is read at index 28.
				if(counter >= efficiencyPeriod && counter >= fastPeriod && counter >= slowPeriod) {
					counter--;
					int first = counter - 1;
					// first is passed by ref, so the call may change it.
					double previous =  SeriesMath.ov( this, 0, ref first );
					// A NaN previous value occurs when the bar before was written by the else
					// branch. In that case the point comes from SeriesMath.ow with slowPeriod
					// alone. Every later bar passes the previous value into SeriesMath.ov.
					if(  double.IsNaN( previous ) ) {
						SetData( counter,  SeriesMath.ow( SourceSeries[0], counter, slowPeriod )  );
					}
					else {
						SetData( counter, SeriesMath.ov( SourceSeries[0], counter, fastPeriod, slowPeriod, efficiencyPeriod, previous ) );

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
				// The three lists are sized to N and filled together by a single SeriesMath.ov
				// call from index 0. SetSeries then replaces the output series with them.
				List<long> NotEqualsTime = new List<long>( N );
				List<long> EqualsTime = new List<long>( N );
				List<double> retv = new List<double>( N );
				SeriesMath.ov( SourceSeries[0], 0, N, fastPeriod, slowPeriod, efficiencyPeriod, retv, NotEqualsTime, EqualsTime  );
				SetSeries( retv, NotEqualsTime, EqualsTime );
			}
			base.OnLoadingAccomplished( sender );
		}
	}
}
