/*
 * Computes one output series whose value at each bar is the source series value at that bar minus
 * its value `period` bars earlier. A PeriodSettings object carries the period, the source and the
 * signature in and out through the Settings property, and a new value triggers a full
 * recalculation. OnLoadingAccomplished rebuilds the whole series, and OnNewSeriesData rewrites
 * only the last bar. Both work under a lock on the instance and call the base handler only after
 * the lock is released.
 */
using System;
using System.Drawing;
using interfaces;
using interfaces.settings;
using core.utils;
using core.components;
using Indicators;


namespace Indicators
{
	internal class DifferenceIndicator2 : AbstractIndicator
	{		
		/// <summary>
		/// Lookback distance in bars, default 10. It is read under the lock by both data handlers
		/// and replaced by the Settings setter.
		/// </summary>
		private int period=10;

		public override bool CheckSettings(ICloneable settings)
		{
			return settings is PeriodSettings;			
		}

		public override ICloneable Settings 
		{
			get
			{
				PeriodSettings temp=new PeriodSettings();			

				// The first source series is cloned, so changes to the returned settings do not
				// reach this indicator's own source.
				temp.setDataProviderName((SeriesObject)this.SourceSeries[0].Clone());
                temp.Period		=this.period;
                temp.setSignature(this.Signature);
				return temp;
			}
			set
			{
				PeriodSettings temp=value as PeriodSettings;
				// Any other settings type is ignored silently, and nothing is recalculated.
				if(temp!=null)
				{
					lock(this)
					{
                        this.period = temp.Period;
                        this.SetDataProvider(0, temp.getDataProviderName());                        
						this.Signature=temp.getSignature();				
					}
					// This runs after the lock is released, once period, source and signature have
					// all been swapped together.
					Recalculate();
				}				
			}
		}

		public override string ToString()
		{			
			return Localization.MA_А+period+GetSignature();			
		}


		public override string Description 
		{
			get 
			{
				return Localization.MA_Л;
			}
		}

		public override string Name 
		{
			get 
			{
				return Localization.MA_К;
			}
		}


		public override bool PlaceInNewWindow
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Series 0 keeps the base color, and any other index is drawn in DimGray.
		/// </summary>
		public override Color GetSeriesColor(int indexSeries)
		{
			if(indexSeries==0)
			{
				return base.GetSeriesColor(indexSeries);
			}
			else
				return Color.DimGray;
		}

		public override int GetSeriesStyle(int indexSeries)
		{			
			if(indexSeries==0)
			{
				return base.GetSeriesStyle(indexSeries);
			}
			else
				return 1;		
		}




		internal DifferenceIndicator2(IDataCacheAccessControl cache):base(1,cache)
		{
			// The single output series becomes series index 0, which SetData and SetSeries write
			// to.
			IDoubleArray arr=(IDoubleArray)Helper.CreateArray(typeof(double),core.Const.MAX_SERIES_CAPACITY, true );
			arr.LastValue=0;
            AddSeries(arr);
		}


		public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
		{
			int count;
			double v1,t0;

			lock(this)
			{
				CheckDataProvider(sender, TextStore.ReadText2814x30());
							
				// Index of the newest bar. For SeriesLength 25 and period 10, t0 is read at 24, v1
				// at 14, and 24 receives t0 - v1.
				count=sender.SeriesLength-1;
				
				v1=SeriesMath.ValueAt((IDataVector)this.SourceSeries[0], count-period);
				t0=SeriesMath.ValueAt((IDataVector)this.SourceSeries[0], count);
				SetData(count,0,t0-v1);
			}
			base.OnNewSeriesData(sender, timePoint);
		}


		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			int count;
			System.Collections.Generic.List<long> dates;
			System.Collections.Generic.List<long> opentimes;
			System.Collections.Generic.List<double> vals;
			int i;
			double v1,t0;
			System.Collections.Generic.List<System.Collections.Generic.List<double>> tempCollection;
			
			lock(this)
			{
				CheckDataProvider(sender, TextStore.ReadText2542x42());

				// The full recompute visits every bar from 0 to SeriesLength-1, so early bars ask
				// ValueAt for negative indexes.
				count=sender.SeriesLength;
				dates=new System.Collections.Generic.List<long>(count);
				opentimes=new System.Collections.Generic.List<long>(count);
				vals=new System.Collections.Generic.List<double>(count);


				for(i=0;i<count;i++)
				{
					dates.Add(sender.GetBarOpenTime(i));
					// The list named opentimes receives bar close times, while dates receives open
					// times, in the order SetSeries takes them.
					opentimes.Add(sender.GetBarCloseTime(i));
					
					v1=SeriesMath.ValueAt((IDataVector)this.SourceSeries[0], i-period);
					t0=SeriesMath.ValueAt((IDataVector)this.SourceSeries[0], i);

					vals.Add(t0-v1);
				}
				
				// SetSeries takes one value list per output series, so this holds exactly one
				// list.
				tempCollection=new System.Collections.Generic.List<System.Collections.Generic.List<double>>();
				tempCollection.Add(vals);
				SetSeries(tempCollection,dates,opentimes);
				
			}

			base.OnLoadingAccomplished(sender);
		}



	}

}
