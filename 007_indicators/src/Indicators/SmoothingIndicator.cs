/*
 * Produces an indicator with one output series whose values come from CalcValue, which is given
 * each bar of the data provider together with the source value at the preceding index.
 * OnLoadingAccomplished rebuilds the whole series from every loaded bar, while OnNewSeriesData
 * updates only the newest bar. Both of these and the Settings setter lock the instance, and each
 * runs its follow-up (the base handler or Recalculate) only after releasing that lock.
 */
using System;
using interfaces;
using interfaces.settings;
using core.utils;
using core.components;
using Indicators;


namespace Indicators
{
	internal partial class SmoothingIndicator : AbstractIndicator
	{		

		public override bool CheckSettings(ICloneable settings)
		{
			return settings is IndicatorSettings;	
		}

		public override ICloneable Settings 
		{
			get 
			{
				// Returns a new object holding a clone of the first source series and the current
				// signature, so editing it changes nothing until it is assigned back.
				IndicatorSettings temp=new IndicatorSettings();
				temp.setDataProviderName((SeriesObject)this.SourceSeries[0].Clone());
				temp.setSignature(this.Signature);
				return temp;
			}

			set
			{ 
				// Values of any other type are ignored without error, in line with CheckSettings
				// accepting only IndicatorSettings.
				IndicatorSettings temp=value as IndicatorSettings;
				if(temp!=null)
				{
					lock(this)
					{ 					
						this.SetDataProvider(0,temp.getDataProviderName());				
						this.Signature=temp.getSignature();				
					}
					// Runs outside the lock, after both the provider and the signature have been
					// replaced.
					Recalculate();
				}				
			}
		}

		public override string ToString()
		{			
			return Localization.MA_Ю+GetSignature();			
		}

		public override string Description 
		{
			get 
			{
				return Localization.MA_О;
			}
		}

		public override string Name 
		{
			get 
			{
				return Localization.MA_Ь;
			}
		}


		public override bool PlaceInNewWindow
		{
			get
			{
				return true;
			}
		}

		public override int  GetSeriesStyle(int indexSeries)
		{		
			// Only index 0 is accepted; any other index throws.
			if(indexSeries==0)
			{		
				return 0;		
			}
			else
				throw new ArgumentException(Localization.MA_Я+indexSeries+Localization.MA_Ў);		
		}


		internal SmoothingIndicator(IDataCacheAccessControl cache):base(1,cache){}		


		public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
		{	
			IDataCacheAccessProvider				new_data=null;
			int										i;
			double									temp=0;
			double									v0=0;

			lock(this)
			{				
				new_data=(IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());
				// i is the newest bar; with fewer than two bars there is no preceding value, so
				// nothing is written.
				i=SeriesLength-1;				

				if(i>0)
				{
					temp=GetSourceData(0, i-1);				
					v0=CalcValue(new_data, i, temp);
					SetData(i,0,v0);
				}
				
			}
			base.OnNewSeriesData(sender, timePoint);

		}

		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			IDataCacheAccessProvider	new_data=null;
			int							count;
			System.Collections.Generic.List<long>				dates;
			System.Collections.Generic.List<long>				opentimes;
			System.Collections.Generic.List<double>				vals;
			int							i;
			double						t0;
			double						v0;
			System.Collections.Generic.List<System.Collections.Generic.List<double>>	tempCollection;
			
			lock(this)
			{
				new_data=(IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());
				count=sender.SeriesLength;				
				dates=new System.Collections.Generic.List<long>(count);				
				opentimes=new System.Collections.Generic.List<long>(count);				
				vals=new System.Collections.Generic.List<double>(count);								


				for(i=0;i<count;i++)
				{
					dates.Add(new_data.GetBarOpenTime(i));
					opentimes.Add((long)new_data.GetBarCloseTime(i));

					// Bar i is seeded with the source value of series 0 at i-1; for example, bar 3
					// uses the value at index 2.
					t0=GetSourceData(0,i-1);
					
								
					v0=CalcValue(new_data, i, t0);

					vals.Add(v0);					
				}
				
				// SetSeries takes a list of series, so the single value list is wrapped as its
				// only entry.
				tempCollection=new System.Collections.Generic.List<System.Collections.Generic.List<double>>();
				tempCollection.Add(vals);
				SetSeries(tempCollection,dates,opentimes);				
			}

			base.OnLoadingAccomplished(sender);
		}
	}
}
