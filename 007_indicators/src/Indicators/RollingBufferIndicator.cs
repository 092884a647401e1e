/*
 * Draws, in its own window, a series computed from one source series through SeriesMath.ov with a
 * window TIMEWParam (default 5) and a second parameter MALIParam (default 1).
 * OnLoadingAccomplished rebuilds the whole output and refills Pivots with the source values. After
 * that, OnNextBar and OnNewSeriesData extend it one bar at a time. Each computed bar also receives
 * the previous result. All three data paths change state under lock(this).
 */
using System;
using System.Collections.Generic;
using core.components;
using core.utils;
using interfaces;
using utils;
using core;

namespace Indicators{
	internal class RollingBufferIndicator : AbstractIndicator{

		/// <summary>
		/// Source values kept by bar index, in step with the output, so incremental updates can
		/// read past values.
		/// </summary>
		private IDoubleArray	Pivots;

		public override string ToString(){
			return TextStore.ReadText3162x8() + TIMEWParam + GetSignature();
		}

		public override string			Description{get{return TextStore.ReadText1042x48();}}
		public override string					Name{get{return TextStore.Ҳ();}}
		public override Boolean	PlaceInNewWindow{get{return true;}}

		public override Boolean CheckSettings(ICloneable settings){
			return settings is SingleValueSettings3;
		}

		public override ICloneable Settings{
			get{
				SingleValueSettings3 ret = new SingleValueSettings3();
				ret.setDataProviderName(SourceSeries[0].Clone() as SeriesObject);
				ret.setSignature(Signature);
				ret.aas(MALIParam);
				ret.aar(TIMEWParam);
				return ret;
			}
			set{
				// Only SingleValueSettings3 is applied; any other value is ignored.
				SingleValueSettings3 temp = value as SingleValueSettings3;
				if (temp != null){
					lock (this){
						this.SetDataProvider(0,temp.getDataProviderName());
						Signature = temp.getSignature();
						MALIParam = temp.aas();
						TIMEWParam = temp.aar();
					}
					// Recalculation runs after the lock is released.
					Recalculate();
				}
			}
		}

		private Int32	TIMEWParam = 5;
		private Int32	MALIParam = 1;

		internal RollingBufferIndicator(IDataCacheAccessControl dcac):base(1,dcac){
			Pivots = Helper.CreateArray(typeof(Double),Const.MAX_SERIES_CAPACITY,false) as IDoubleArray;
		}

		public override void OnNextBar(IDataCacheAccessProvider sender){
			// Adds a slot so that Pivots[calcIndex] exists when the new bar's data arrives.
			Pivots.Add(Double.NaN);
			base.OnNextBar(sender);
		}

		public override void OnNewSeriesData(IDataCacheAccessProvider sender, Int64 timePoint) {
			lock (this) {
				CheckDataProvider(sender,TextStore.ReadText2814x30());
				Int32 calcIndex = sender.SeriesLength-1;
				// Bars before index TIMEWParam get no value; with the default of 5, index 5 (the
				// sixth bar) is the first one computed.
				if (calcIndex >= TIMEWParam) {
					// The previous value is read from this indicator's own output at the bar
					// before.
					Double previous = SeriesMath.ov((IDataCacheAccessProvider)(object)this, 0, calcIndex-1);
					Pivots[calcIndex] = SeriesMath.ov(sender, calcIndex);
					SetData(calcIndex, SeriesMath.ov(Pivots, calcIndex, TIMEWParam, MALIParam, previous));
				}
			}
			base.OnNewSeriesData(sender,timePoint);
		}

		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender) {
			lock (this) {
				CheckDataProvider(sender,TextStore.ReadText2542x42());
				Int32 lenSource = sender.SeriesLength;
				Int32 sourceOwnIndex = SourceSeries[0].getSeriesIndex();
				List<Int64> times = new List<Int64>(lenSource);
				List<Int64> ends = new List<Int64>(lenSource);
				List<Double> data = new List<Double>(lenSource);
				List<Double> source = new List<Double>(lenSource);

				// Warm-up bars keep their times and source values, but their output is NaN.
				for (Int32 i = 0; i < TIMEWParam && i < lenSource; i++) {
					times.Add(sender.GetBarOpenTime(i));
					ends.Add(sender.GetBarCloseTime(i));
					source.Add(SeriesMath.ov(sender, i));
					data.Add(Double.NaN);
				}
				Double previous = Double.NaN;
				for (Int32 i = TIMEWParam; i < lenSource; i++) {
					times.Add(sender.GetBarOpenTime(i));
					ends.Add(sender.GetBarCloseTime(i));
					source.Add(SeriesMath.ov(sender, i));
					Double eml = SeriesMath.ov(source, i, TIMEWParam, MALIParam, previous);
					data.Add(eml);
					// A NaN result does not replace previous, so the next bar still builds on the
					// last valid value.
					if (!Double.IsNaN(eml)){
						previous = eml;
					}
				}

				// Pivots is refilled from the rebuilt source list so that later per-bar updates
				// see the full history.
				Pivots.Clear();
				Pivots.AddRange(source);

				SetSeries(data,times, ends);
			}
			base.OnLoadingAccomplished(sender);
			return;
		}
	}
}
