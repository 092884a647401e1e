/*
 * Computes a directional-movement indicator with three output series from a source indicator that
 * supplies five per-bar values (indices 0 to 4). Each bar's up and down moves are scaled by the
 * value at index 2, and only the larger one is kept. These are smoothed into DIPlus and DIMinus
 * with period iDI. Their normalised difference becomes ADX, which is smoothed with period iADX
 * into output series 0. OnLoadingAccomplished rebuilds every buffer from the whole source history.
 * OnNewSeriesData then updates only the last bar from the previous bar's stored values, all under
 * lock(this).
 */
using System;
using System.Collections.Generic;
using core.components;
using interfaces;
using interfaces.settings;
using System.ComponentModel;
using core.utils;

namespace Indicators
{
	/// <summary>
	/// Summary description for DirectionalIndicator.
	/// </summary>
	internal class DirectionalIndicator : AbstractIndicator
	{
		/// <summary>
		/// Per-bar smoothed values kept so each new bar can blend with the previous one; DIPlus
		/// feeds output series 2, DIMinus feeds series 1.
		/// </summary>
		private IDoubleArray DIPlus;
		private IDoubleArray DIMinus;
		/// <summary>
		/// Unsmoothed ADX per bar; output series 0 holds its iADX-smoothed form.
		/// </summary>
		private IDoubleArray ADX;

		/// <summary>
		/// Smoothing period for both directional lines; each update weights the new move by 1/iDI.
		/// </summary>
		private int				iDI = 14;
		/// <summary>
		/// ADX smoothing period; at the default of 1 the previous output value gets weight 1 - 1/1
		/// = 0.
		/// </summary>
		private int				iADX = 1;		
		#region AbstractIndicator members
		/// <summary>
		/// Only a DataSourceSettings instance is accepted; the setter of Settings ignores anything
		/// else.
		/// </summary>
		public override bool CheckSettings( ICloneable settings )
		{
			return settings is DataSourceSettings;
		}
		
		public override ICloneable Settings
		{
			get
			{
				// Builds a fresh settings object on every read from the first source series and
				// the current periods.
				DataSourceSettings settings = new DataSourceSettings();
				settings.setDataProviderName( SourceSeries[0].Clone( ) as SeriesObject );
				settings.setSignature( Signature );
				settings.setDI( iDI );
				settings.setADX( iADX );
				return settings;
			}
			set
			{				
				DataSourceSettings settings = value as DataSourceSettings;
				if( settings != null )
				{
					// Provider, signature and periods are swapped together under the same lock the
					// update methods take, and Recalculate runs after the lock is released.
					lock(this)	
					{
						SetDataProvider( 0, settings.getDataProviderName( ) );
						Signature		= settings.getSignature();
						iDI				= settings.getDI( );
						iADX			= settings.getADX( );						
					}
					Recalculate( );
				}
			}
		}

		public override string ToString()
		{
			// Text and both periods are joined without a separator, so periods 14 and 1 give
			// "...141".
			return TextStore.ReadText4244x6() + iDI  + iADX ;
		}

		public override string Description
		{
			get
			{
				return TextStore.ReadText4640x48();
			}
		}

		public override bool PlaceInNewWindow
		{
			get
			{
				return true;
			}
		}

		public override string GetSeriesDescr ( int indexSeries )
		{
			// Index 0 is the smoothed ADX, 1 the down line and 2 the up line, matching the SetData
			// order below; other indices give an empty string.
			if( indexSeries == 0 )			
				return TextStore.ReadText2702x8();		
			if( indexSeries == 2 )			
				return TextStore.ReadText4334x6();			
			if( indexSeries == 1 )			
				return TextStore.ReadText4270x6();			
			return "";
		}

		public override string GetSeriesName ( int indexSeries )
		{
			if( indexSeries == 0 )			
				return TextStore.ReadText2702x8();		
			if( indexSeries == 2 )			
				return TextStore.ReadText4334x6();			
			if( indexSeries == 1 )			
				return TextStore.ReadText4270x6();			
			return "";
		}
		
		public override string GetSeriesShortName ( int indexSeries )
		{
			if( indexSeries == 0 )			
				return TextStore.ReadText2702x8();		
			if( indexSeries == 2 )			
				return TextStore.ReadText4334x6();			
			if( indexSeries == 1 )			
				return TextStore.ReadText4270x6();			
			return "";
		}

		public override string Name
		{
			get
			{
				return TextStore.ReadText4242x8();
			}
		}

		#endregion		
		

		/// <summary>
		/// Three output series; the buffers are preallocated to the maximum series capacity.
		/// </summary>
		internal DirectionalIndicator( IDataCacheAccessControl ii ) : base( 3, ii )
		{
			DIPlus		= (IDoubleArray)Helper.CreateArray( typeof( double ),core.Const.MAX_SERIES_CAPACITY, false );
			DIMinus		= (IDoubleArray)Helper.CreateArray( typeof( double ),core.Const.MAX_SERIES_CAPACITY, false );
			ADX			= (IDoubleArray)Helper.CreateArray( typeof( double ),core.Const.MAX_SERIES_CAPACITY, false );
		}

		public override void OnNextBar(IDataCacheAccessProvider sender)
		{
			// Appends a NaN slot to each buffer, keeping one entry per bar so OnNewSeriesData can
			// write at SeriesLength - 1.
			DIPlus.Add(double.NaN);
			DIMinus.Add(double.NaN);
			ADX.Add(double.NaN);
			
			base.OnNextBar( sender );
		}

		public override void OnNewSeriesData ( IDataCacheAccessProvider sender, long timePoint )
		{
			lock(this)
			{
				IDataCacheAccessProvider sourceIndicator = (IDataCacheAccessProvider)CheckDataProvider( sender, TextStore.ReadText2814x30() );

				int ii = SeriesLength - 1;
				
				// A zero value at source index 2 marks the bar as unscalable, and both moves end
				// up 0.
				double TR			= sourceIndicator.GetSeriesValue( ii, 2 );
				bool bExistTR		= Math.Abs(TR) > 0;

				double HighDiff		= sourceIndicator.GetSeriesValue( ii, 0 );
				double LowDiff		= sourceIndicator.GetSeriesValue( ii, 1);
				double Pos			= sourceIndicator.GetSeriesValue(ii, 3);
				double Neg			= sourceIndicator.GetSeriesValue(ii, 4);
			
				double UpMove		= 0;
				if(HighDiff > LowDiff)
				{
					UpMove = HighDiff - LowDiff;
				}
			
				double DownMove		= 0;
				if(Neg < Pos)
				{
					DownMove = Pos - Neg;
				}
			
				// Example: index 2 = 2, HighDiff 5, LowDiff 4, Pos = Neg = 3 gives UpMove 1 and
				// DownMove 0, so UpMove becomes 100 * 1 / 2 = 50. Equal moves fall to the else
				// branch.
				if(bExistTR && (UpMove > DownMove))
				{
					UpMove =100f * (UpMove/TR);
					DownMove = 0;
				}
				else if(bExistTR && (UpMove < DownMove))
				{
					UpMove = 0;
					DownMove = 100f * (DownMove/TR);
				
				}
				else
				{
					UpMove = 0;
					DownMove = 0;
				}
				// Recursive smoothing: with iDI 14, a move of 50 and a previous value of 20 give
				// 50/14 + 20*13/14 ≈ 22.1.
				UpMove = UpMove * (1.0f/iDI) + DIPlus[ii-1  ] * (1.0f - 1.0f/iDI);
				DownMove = DownMove * (1.0f/iDI) + DIMinus[ii-1  ] * (1.0f - 1.0f/iDI);
				DIPlus[ii]     = UpMove;
				DIMinus[ii]    = DownMove;
				
				double sum = UpMove + DownMove;
				if(Math.Abs(sum) > 0)
				{
					// Example: lines of 30 and 10 give 100 * 20 / 40 = 50; a zero sum stores NaN.
					ADX[ii] = 100f * (Math.Abs(UpMove - DownMove) / sum);
				}
				else
				{
					ADX[ii] = double.NaN;
				}
				// Blends the new ADX with the previous bar's output series 0 using weight 1/iADX.
				double result = ADX[ii] * (1.0f/iADX) + GetSeriesValue(ii-1, 0) * (1.0f - 1.0f/iADX);
				SetData(ii,0, result);
				SetData(ii,1, DownMove);
				SetData(ii,2, UpMove);
			}
					
			base.OnNewSeriesData( sender, timePoint );
		}

		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			lock(this)
			{
				IDataCacheAccessProvider sourceIndicator = (IDataCacheAccessProvider)CheckDataProvider( sender, TextStore.ReadText2542x42() );

				// The whole source history is reprocessed; the price-named lists are only scratch
				// buffers for the intermediate series.
				int ii = sourceIndicator.SeriesLength;

				List<long> datetime		= new List<long>(ii);
				List<long> endTimes		= new List<long>(ii);
				List<double> open		= new List<double>(ii);
				List<double> high		= new List<double>(ii);
				List<double> low		= new List<double>(ii);
				List<double> close		= new List<double>(ii);
				List<double> volBuy		= new List<double>(ii);
				List<double> volume		= new List<double>(ii);
				
				double UpMove;
				double DownMove;
				bool bExistTR;
				
				for(int jj = 0; jj < ii; jj++)
				{
					datetime.Add (sourceIndicator.GetBarOpenTime(jj));
					endTimes.Add(sourceIndicator.GetBarCloseTime(jj));
					
					double TR		= sourceIndicator.GetSeriesValue( jj, 2 );
				    bExistTR		= Math.Abs(TR) > 0;
				
				    double HighDiff		= sourceIndicator.GetSeriesValue( jj, 0 );
				    double LowDiff		= sourceIndicator.GetSeriesValue( jj, 1);
				    double Pos			= sourceIndicator.GetSeriesValue(jj, 3);
				    double Neg			= sourceIndicator.GetSeriesValue(jj, 4);
				
				    UpMove		= 0;
				    if(HighDiff > LowDiff)
				    {
					    UpMove = HighDiff - LowDiff;
				    }
				
				    DownMove		= 0;
				    if(Neg < Pos)
				    {
					    DownMove = Pos - Neg;
				    }
				
				    if(bExistTR && (UpMove > DownMove))
				    {
					    UpMove =100f * (UpMove/TR);
					    DownMove = 0;
				    }
				    else if(bExistTR && (UpMove < DownMove))
				    {
					    UpMove = 0;
					    DownMove = 100f * (DownMove/TR);
				    
				    }
				    else
				    {
					    UpMove = 0;
					    DownMove = 0;
				    }

					// open collects the scaled up moves and volBuy the scaled down moves, using
					// the same per-bar rules as OnNewSeriesData.
					open.Add(UpMove);
					volBuy.Add(DownMove);
				}
				
				// SeriesMath.BuffSeries with period iDI fills high from the up moves and low from
				// the down moves.
				SeriesMath.BuffSeries( open, 0, open.Count, iDI, iDI, high, null, null );
				SeriesMath.BuffSeries( volBuy, 0, volBuy.Count, iDI, iDI, low, null, null );
				
				for(int jj = 0; jj < high.Count; jj++)
				{
					double UPlus = high[jj];
					double UMinus = low[jj];
					double p		= UPlus + UMinus;
					if(Math.Abs(p) > 0)
					{
						volume.Add( 100f * (Math.Abs(UPlus - UMinus) / p) );
					}
					else
					{
						volume.Add ( double.NaN);
					}
				}
				
				// close receives the ADX values processed with period iADX and becomes output
				// series 0.
				SeriesMath.BuffSeries( volume, 0, volume.Count, iADX, iADX, close, null, null );
				
				// The order close, low, high makes output series 0, 1 and 2 match the indices used
				// by OnNewSeriesData.
				List<List<double>> result	 = new List<List<double>>( );
				result.Add(close);
				result.Add(low);
				result.Add(high);

				// Internal buffers are replaced so that later incremental updates read their
				// previous-bar values from this rebuilt history.
				ADX.Clear();
				ADX.AddRange( volume );
				DIMinus.Clear();
				DIMinus.AddRange( low );
				DIPlus.Clear();
				DIPlus.AddRange( high);
				SetSeries( result, datetime, endTimes );
			}
			
			base.OnLoadingAccomplished( sender );
		}
	}
}
