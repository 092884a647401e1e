/*
 * Computes a five-series channel indicator from one data source. For each bar it takes the min and
 * max that GetMinMax returns for a TIMEWParam-bar window and derives channel levels from them, in
 * one of two modes selected by MALIParam. OnLoadingAccomplished builds every series in bulk, while
 * OnNewSeriesData recomputes only the last bar. The two use the same formulas, so a change to one
 * must be mirrored in the other. The Settings setter replaces the source and parameters under the
 * object lock, then calls Recalculate.
 */
using System;
using System.Collections.Generic;
using core.components;
using interfaces;
using utils;

namespace Indicators{
	internal class ChannelIndicator : AbstractIndicator{
		
		internal const Int32 DefaultMode = 0;
		internal const Int32 AlternateMode = 1;

		/// <summary>
		/// Only the type is checked; parameter values are not validated.
		/// </summary>
		public override Boolean CheckSettings(ICloneable settings){
			return settings is IndicatorSettings3;
		}

		public override ICloneable Settings{
			get{
				IndicatorSettings3 ret = new IndicatorSettings3();
				ret.setDataProviderName(SourceSeries[0].Clone() as SeriesObject);
				ret.setSignature(Signature);
				ret.hr(MALIParam);
				ret.hq(TIMEWParam);
				return ret;
			}
			set{
				IndicatorSettings3 temp = value as IndicatorSettings3;
				// A null value, or one that is not IndicatorSettings3, is silently ignored. Fields
				// are assigned under the same lock the calculation methods take, and Recalculate
				// runs only after that lock is released.
				if (temp != null){
					lock (this){
						this.SetDataProvider(0,temp.getDataProviderName());
						Signature = temp.getSignature();
						MALIParam = temp.hr();
						TIMEWParam = temp.hq();
					}
					Recalculate();
				}
			}
		}

		public override string ToString(){
			return TextStore.ReadText316x8() + TIMEWParam + GetSignature();
		}

		public override string			Description{get{return TextStore.ReadText1670x50();}}
		public override string GetSeriesDescr(int indexSeries){
			if (indexSeries == 0) return TextStore.ReadText3830x10();
			if (indexSeries == 1) return TextStore.ReadText3654x12();
			if (indexSeries == 2) return TextStore.ReadText3140x10();
			if (indexSeries == 3) return TextStore.ReadText846x12();
			if (indexSeries == 4) return TextStore.ReadText746x10();
			return "";
		}
		public override string GetSeriesName(int indexSeries){
			if (indexSeries == 0) return TextStore.ReadText3830x10();
			if (indexSeries == 1) return TextStore.ReadText3654x12();
			if (indexSeries == 2) return TextStore.ReadText3140x10();
			if (indexSeries == 3) return TextStore.ReadText846x12();
			if (indexSeries == 4) return TextStore.ReadText746x10();
			return "";
		}
		public override string GetSeriesShortName(int indexSeries){
			if (indexSeries == 0) return TextStore.ReadText3830x10();
			if (indexSeries == 1) return TextStore.щ();
			if (indexSeries == 2) return TextStore.ReadText636x6();
			if (indexSeries == 3) return TextStore.ReadText846x6();
			if (indexSeries == 4) return TextStore.ReadText746x6();
			return "";
		}
		public override string					Name{get{return TextStore.ұ();}}

		/// <summary>
		/// Window length passed to GetMinMax. Bars whose index is below it get NaN in every series;
		/// with 10, bars 0 to 9 are NaN.
		/// </summary>
		private Int32	TIMEWParam = 10;
		/// <summary>
		/// Only 0 (DefaultMode) takes the three-line branch; any other value, not just
		/// AlternateMode, takes the five-line branch.
		/// </summary>
		private Int32	MALIParam = 1;

		/// <summary>
		/// The 5 matches the five series indexes named above and the five lists passed to
		/// SetSeries.
		/// </summary>
		internal ChannelIndicator(IDataCacheAccessControl dcac):base(5,dcac){}

		public override void OnNewSeriesData(IDataCacheAccessProvider sender, Int64 timePoint) {
			lock (this) {
				IDataCacheAccessProvider dcap = CheckDataProvider(sender,TextStore.ReadText2814x30()) as IDataCacheAccessProvider;
				// Only the newest bar is recalculated here.
				Int32 calcIndex = sender.SeriesLength-1;

				Double MIN = Double.NaN;
				Double MAX = Double.NaN;
				// Without a full window, MIN and MAX stay NaN. NaN then propagates through either
				// formula, so every series gets NaN at this bar.
				if (calcIndex >= TIMEWParam)
					dcap.GetMinMax(out MIN, out MAX, calcIndex-TIMEWParam, TIMEWParam);

				// Column read by GetSeriesValue: the DataType's integer value, or 1 when the
				// source has DataType.NONE.
				Int32 offset = (dcap.DataType == DataType.NONE)? (1) : ((Int32)dcap.DataType);

				// Example: MIN 10 and MAX 40 give height 30 and levels 30, 25 and 20. Series 3 and
				// 4 are not used in this mode and are set to NaN.
				if (MALIParam == DefaultMode) {
					Double Height = MAX - MIN;
					SetData(calcIndex, 0,	MAX - Height/3);
					SetData(calcIndex, 1,	MIN + Height/2);
					SetData(calcIndex, 2,	MIN + Height/3);
					SetData(calcIndex, 3,	Double.NaN);
					SetData(calcIndex, 4,	Double.NaN);
				}
				else {
					// Example: MAX 40, MIN 10 and a current value of 25 give ma 25 and range 30,
					// so the series are 55, 40, 25, 10 and -5.
					Double ma = (MAX + MIN + dcap.GetSeriesValue(calcIndex,offset)) / 3;
					Double MALI = MAX - MIN;
					SetData(calcIndex, 0,	MALI + ma);
					SetData(calcIndex, 1,	2 * ma - MIN);
					SetData(calcIndex, 2,	ma);
					SetData(calcIndex, 3,	2 * ma - MAX);
					SetData(calcIndex, 4,	ma - MALI);
				}
			}
			// The base notification is made after the lock is released.
			base.OnNewSeriesData(sender,timePoint);
		}

		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender) {
			lock (this) {
				IDataCacheAccessProvider dcap = CheckDataProvider(sender,TextStore.ReadText2542x42()) as IDataCacheAccessProvider;
				Int32 length = sender.SeriesLength;
				// Each of the seven lists gets exactly one entry per bar, which keeps their
				// indexes aligned for SetSeries.
				List<Int64> Times = new List<Int64>(length), Ends = new List<Int64>(length);

				List<Double> NOW = new List<Double>( length), OLDHEIGHT = new List<Double>( length), NEWHEIGHT = new List<Double>( length);
				List<Double> EMPTY = new List<Double>(length), EMPTY2 = new List<Double>(length);

				Int32 offset = (dcap.DataType == DataType.NONE)? (1) : ((Int32)dcap.DataType);
				if (MALIParam == DefaultMode) {
					for (Int32 i = 0; i < length; i++) {
						Times.Add(dcap.GetBarOpenTime(i));
						Ends.Add(dcap.GetBarCloseTime(i));
						Double min = Double.NaN, max = Double.NaN;
						if (i >= TIMEWParam) {
							dcap.GetMinMax(out min, out max, i-TIMEWParam, TIMEWParam);
							Double height = max - min;
							NOW.Add(max - height/3);
							OLDHEIGHT.Add(min + height/2);
							NEWHEIGHT.Add(min + height/3);
						} else {
							NOW.Add(Double.NaN);
							OLDHEIGHT.Add(Double.NaN);
							NEWHEIGHT.Add(Double.NaN);
						}
						EMPTY.Add(Double.NaN);
						EMPTY2.Add(Double.NaN);
					}
				}
				else {
					for (Int32 i = 0; i < length; i++) {
						Times.Add(dcap.GetBarOpenTime(i));
						Ends.Add(dcap.GetBarCloseTime(i));
						
						Double min = Double.NaN, max = Double.NaN;
						if (i >= TIMEWParam) {
							dcap.GetMinMax(out min, out max, i-TIMEWParam, TIMEWParam);
							Double ma = (max + min + dcap.GetSeriesValue(i,offset)) / 3;
							Double MALI = max - min;
							NOW.Add(MALI + ma);
							OLDHEIGHT.Add(2 * ma - min);
							NEWHEIGHT.Add(ma);
							EMPTY.Add(2 * ma - max);
							EMPTY2.Add(ma - MALI);
						} else {
							NOW.Add(Double.NaN);
							OLDHEIGHT.Add(Double.NaN);
							NEWHEIGHT.Add(Double.NaN);
							EMPTY.Add(Double.NaN);
							EMPTY2.Add(Double.NaN);
						}
					}
				}
				// The order of these lists fixes series indexes 0 to 4 as used by the name and
				// description methods.
				List<List<Double>> values = new List<List<Double>>();
				values.Add(NOW);
				values.Add(OLDHEIGHT);
				values.Add(NEWHEIGHT);
				values.Add(EMPTY);
				values.Add(EMPTY2);
				SetSeries(values,Times, Ends);
			}
			base.OnLoadingAccomplished(sender);
			return;
		}
	}
}
