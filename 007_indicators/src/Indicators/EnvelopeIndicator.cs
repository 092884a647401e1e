/*
 * Computes three series around a centre line: upper (0), lower (1) and centre (2), with each band
 * at centre ± (100 + percent)/100 × a step value. For OHLC input the step is smoothed from each
 * bar's column 2 minus column 3; for any other input it is zero, so both bands equal the centre.
 * OnLoadingAccomplished builds the full history, computing centre values here while step values
 * come from a queued work item. It then sets previousValue and _buffer for the live path, where
 * OnNextBar freezes the finished bar and OnNewSeriesData rewrites only the last bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Threading;

using interfaces.settings;
using interfaces;
using utils;
using core.components;
using core.utils;

namespace Indicators
{
	internal partial class EnvelopeIndicator : AbstractIndicator
	{
		private int period;
		private int shift;
		private double upperPercent, lowerPercent;
		/// <summary>
		/// Step value of the last finished bar; OnNewSeriesData passes it to SeriesMath.Calc, so
		/// the open bar is recomputed from it rather than from its own earlier result.
		/// </summary>
		private double previousValue;
		
		/// <summary>
		/// Per-bar step inputs: the last slot is overwritten on every update, and a NaN slot is
		/// appended on each new bar.
		/// </summary>
		private IDoubleArray _buffer;

		public override bool CheckSettings(ICloneable settings)
		{
			return settings is EnvelopeSettings;
		}

		public override ICloneable Settings
		{
			get
			{
				var set = new EnvelopeSettings();
				set.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
				set.setSignature(this.Signature);
				set.Period = Period;
				set.Shift = Shift;
				set.UpperPercent = UpperPercent;
				set.LowerPercent = LowerPercent;
				
				return set;
			}
			set
			{
				// Settings of any other type are ignored without error.
				if( value is EnvelopeSettings mySet )
				{
					lock(this)
                    {
						SetDataProvider(0, mySet.getDataProviderName());
						Signature = mySet.getSignature();
						Period = mySet.Period;
						Shift = mySet.Shift;
						UpperPercent = mySet.UpperPercent;
						LowerPercent = mySet.LowerPercent;
					}
					// Recalculate runs after the lock is released, once every new parameter is in
					// place.
					Recalculate();
				}
			}
		}

		public override string ToString()
		{
			return TextStore.EnvelopeBaseName() + DisplaySuffix + GetSignature();
		}
		
		public override string Description
		{
			get { return TextStore.EnvelopeDescription(); }
		}
		
		public override string GetSeriesDescr(int indexSeries)
		{
			if(indexSeries==0)
			    return TextStore.EnvelopeUpperName();
			if(indexSeries==1)
			    return TextStore.EnvelopeLowerName();
			if(indexSeries==2)
			    return TextStore.EnvelopeCenterName();
			return "";
		}
		
		public override string GetSeriesName(int indexSeries)
		{
			if(indexSeries==0)
			    return TextStore.EnvelopeUpperName();
			if(indexSeries==1)
			    return TextStore.EnvelopeLowerName();
			if(indexSeries==2)
			    return TextStore.EnvelopeCenterName();
			return "";
		}
		
		public override string GetSeriesShortName(int indexSeries)
		{
			if(indexSeries==0)
			    return TextStore.EnvelopeUpperShortName();
			if(indexSeries==1)
			    return TextStore.EnvelopeLowerShortName();
			if(indexSeries==2)
			    return TextStore.EnvelopeCenterShortName();
			return "";
		}

		/// <summary>
		/// Only the upper series gets style 6; every other index gets 0.
		/// </summary>
		public override int GetSeriesStyle(int indexSeries)
		{
			if(indexSeries==0)
			    return 6 ;
			return 0;
		}

		/// <summary>
		/// The same colour is returned for every series index.
		/// </summary>
		public override Color GetSeriesColor(int indexSeries)
		{
			return Color.FromArgb(0xAA,0x39,0x42,0x94);
		}

        public override string Name { get { return TextStore.EnvelopeShortName(); } }
		
		public override void OnNextBar(IDataCacheAccessProvider sender)
		{
			// Before the new bar starts, the step of the just-finished bar (the last buffer slot)
			// becomes the base value for the next bar's step.
			previousValue = SeriesMath.Calc(_buffer, _buffer.Count - 1, period, shift, previousValue);
			
			// Placeholder slot for the new bar, filled by OnNewSeriesData.
			_buffer.Add(double.NaN);
			
			base.OnNextBar(sender);
		}
		
		/// <summary>
		/// Passed to the step work item: WorkBuffer goes in, and Bufer holds one step per bar once
		/// Complete is signalled.
		/// </summary>
		class EnvelopeRecalcArgs : interfaces.RecalcArgs
        {
			public IDoubleArray WorkBuffer;
			public List<double> Bufer;
			internal EnvelopeRecalcArgs(IDataCacheAccessProvider e) : base(e)
			{
			}
		}
		
		public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
		{
			lock(this)
			{
				var data = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());
				
				var n = sender.SeriesLength - 1;

				double midLast, stepLast, prevMid;
				if(data.DataType==DataType.OHLC)
                {
					// Column 2 minus column 3 of the last bar becomes the newest step input.
					_buffer.LastValue = data.GetSeriesValue(n, 2) - data.GetSeriesValue(n, 3);
					stepLast = SeriesMath.Calc(_buffer, _buffer.Count - 1, period, shift, previousValue);
					// The previous bar's centre is read back from this indicator's own series 2
					// and used as the base for the new centre.
					prevMid = SeriesMath.Calc((IDataCacheAccessProvider)this, 2, n - 1);
					midLast = SeriesMath.Calc(data, 5, n, period, shift, prevMid);
				} else
                {
					_buffer.LastValue = 0.0;
					stepLast = 0.0;
					prevMid = SeriesMath.Calc((IDataCacheAccessProvider)this, 2, n - 1);
					midLast = SeriesMath.Calc(data, (int)data.DataType, n, period, shift, prevMid);
				}
				
				// Outputs stay NaN until n reaches period; with period 10, bars 0 to 9 are NaN and
				// bar 10 is the first with values.
				if(n>=period)
				{
					double up, down;
					// Example: centre 100, step 2, upperPercent 10 and lowerPercent 10 give up =
					// 100 + 1.1 × 2 = 102.2 and down = 97.8.
					up = midLast + (100.0 + upperPercent) / 100.0 * stepLast;
					down = midLast - (100.0 + lowerPercent) / 100.0 * stepLast;
				
					SetData(n, 1, down);
					SetData(n, 0, up);
					SetData(n, 2, midLast);
				}
				else
				{
					SetData(n, 1, double.NaN);
					SetData(n, 0, double.NaN);
					SetData(n, 2, double.NaN);
				}
			}
			
			base.OnNewSeriesData(sender, timePoint);
		}
		
	    public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			lock(this)
			{
				
				var data = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());
				var Len = sender.SeriesLength;
			
				List<long> xx = new List<long>(Len);
				List<long> yy = new List<long>(Len);
				List<double> mid = new List<double>(Len);
				
				List<double> upBuffer = new List<double>(Len);
				List<double> downBuffer = new List<double>(Len);
				
				EnvelopeRecalcArgs env = new EnvelopeRecalcArgs(data);
				// Sized by period; it becomes _buffer once loading ends.
				env.WorkBuffer  = (IDoubleArray)Helper.CreateArray(typeof(double),period,false);
				// Step values are computed on another thread while the centre line is computed
				// below.
				SeparateThread.QueueUserWorkItem( new WaitCallback( DoReportCalcStepValue ), env );
				
				if(data.DataType == DataType.OHLC)
					SeriesMath.Calc(data, 5, 0, Len, period, shift, mid, xx, yy);
				else
					SeriesMath.Calc(data, (int)data.DataType, 0, Len, period, shift, mid, xx, yy);

				// Blocks until the work item signals; env.Bufer must then hold at least Len
				// values, because the loop below indexes it by bar.
				env.Complete.WaitOne();
				
				var dataStep = env.Bufer;
				
				for(int i=0;i<Len;i++)
				{
					var c = mid[i];
					var step = dataStep[i];
					downBuffer.Add( c - (100.0 + lowerPercent)/100.0 * step );
					upBuffer.Add( c + (100.0 + upperPercent)/100.0 * step );
				}
				
				// List order matches the series indices: upper 0, lower 1, centre 2.
				var au = new List<List<double>>();
				au.Add( upBuffer );
				au.Add( downBuffer );
				au.Add( mid );
				SetSeries(au, xx, yy);
				
				// The second-to-last step becomes the base because the last bar stays open and is
				// recomputed by OnNewSeriesData; with one bar or none it is NaN.
				previousValue = dataStep.Count > 1 ? dataStep[dataStep.Count - 2] : double.NaN;
				_buffer = env.WorkBuffer;
			}
			base.OnLoadingAccomplished(sender);
		}

		
	}
}
