/*
 * Turns each candle's high-minus-low range into a percent-change series shown in its own window.
 * OnLoadingAccomplished builds the whole series from history. It passes the ranges through
 * SeriesMath.ov, compares each result with an earlier one, and stores the buffers that
 * OnNewSeriesData then updates bar by bar. OnNextBar appends NaN placeholders to those buffers so
 * the latest slot can be overwritten as ticks arrive. Sources that are not candles yield NaN
 * throughout. The Settings setter swaps source, signature and lengths under the same lock and then
 * triggers a recalculation.
 */
namespace Indicators {
	internal class PercentChange : core.components.AbstractIndicator {
		/// <summary>
		/// Per-bar ranges and the values derived from them. Both stay null until
		/// OnLoadingAccomplished assigns them, so bar callbacks that arrive before loading would
		/// dereference null.
		/// </summary>
		private core.utils.IDoubleArray differences = null;
		private core.utils.IDoubleArray closes = null;
		/// <summary>
		/// Output buffer, registered in the constructor as the indicator's only series.
		/// </summary>
		private core.utils.IDoubleArray percentSeries = null;
		private int period = 10;
		private int shift = 1;
		private int smoothingPeriod = 10;
		/// <summary>
		/// Aliases used by the settings and ToString. ara reads and writes shift but is exchanged
		/// through the MaMethod setting.
		/// </summary>
		private int aqz { get { return period; } set { period = value; } }
		private int ara { get { return shift; } set { shift = value; } }
		private int arb { get { return smoothingPeriod; } set { smoothingPeriod = value; } }

		internal PercentChange(interfaces.IDataCacheAccessControl objDataCacheAccessControl)
			: base(1, objDataCacheAccessControl) {
			this.aqz = 10;
			this.arb = 10;
			percentSeries = (core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(System.Double), core.Const.MAX_SERIES_CAPACITY, true);
			percentSeries.LastValue = 0.0;
			base.AddSeries(percentSeries);
		}

		public override void OnNextBar(interfaces.IDataCacheAccessProvider sender) {
			// These placeholders keep both buffers at one slot per bar, so OnNewSeriesData can
			// overwrite LastValue for the forming bar.
			closes.Add(System.Double.NaN);
			differences.Add(System.Double.NaN);
			base.OnNextBar(sender);
			percentSeries.LastValue = 0.0;
		}

		public override void OnNewSeriesData(interfaces.IDataCacheAccessProvider sender, System.Int64 timePoint) {
			lock (this) {
				interfaces.IDataCacheAccessProvider objDataSourceClose = (interfaces.IDataCacheAccessProvider)this.CheckDataProvider(sender, TextStore.ReadText2814x30());
				System.Int32 indexLastBarInSeries = sender.SeriesLength - 1;
				if (objDataSourceClose.DataType == interfaces.DataType.Candle) {
					System.Double LastValueHigh = objDataSourceClose.GetSeriesValue(indexLastBarInSeries, 2);
					System.Double LastValueLow = objDataSourceClose.GetSeriesValue(indexLastBarInSeries, 3);
					// Range of the latest bar; for example, high 12 and low 10 give 2.
					differences.LastValue = LastValueHigh - LastValueLow;
					// Count - 2 is the slot just before the placeholder, which holds the previous
					// bar's value; SeriesMath.ov receives it together with the new range.
					System.Double pprevAverage = SeriesMath.ov(closes, closes.Count - 2);
					closes.LastValue = SeriesMath.ov(differences, differences.Count - 1, period, shift, pprevAverage);
					// Output starts only once the longer of the two lengths is covered. With
					// period 10 and smoothingPeriod 14, bars at index 14 and later get a value.
					System.Int32 startIndex = period > smoothingPeriod ? period : smoothingPeriod;
					if (indexLastBarInSeries >= startIndex) {
						System.Double firstClose = closes[0];
						System.Double close = closes.LastValue;
						System.Double dataValue = System.Double.NaN;
						// A base that is zero or negative gives NaN rather than a division by zero
						// or a flipped sign. A base of 50 and a value of 55 give 100 * (5 / 50) =
						// 10.
						if (firstClose > 0) {
							dataValue = 100 * ((close - firstClose) / firstClose);
						}
						SetData(indexLastBarInSeries, 0, dataValue);
					} else {
						SetData(indexLastBarInSeries, 0, System.Double.NaN);
					}
				} else {
					SetData(indexLastBarInSeries, 0, System.Double.NaN);
				}
			}
			// The base notification runs after the lock is released.
			base.OnNewSeriesData(sender, timePoint);
		}

		public override void OnLoadingAccomplished(interfaces.IDataCacheAccessProvider sender) {
			lock (this) {
				interfaces.IDataCacheAccessProvider objDataSourceClose = (interfaces.IDataCacheAccessProvider)this.CheckDataProvider(sender, TextStore.ReadText2542x42());
				System.Int32 count = sender.SeriesLength;
				System.Collections.Generic.List<System.Int64> time1 = new System.Collections.Generic.List<System.Int64>(count);
				System.Collections.Generic.List<System.Int64> time2 = new System.Collections.Generic.List<System.Int64>(count);
				System.Collections.Generic.List<System.Double> series = new System.Collections.Generic.List<System.Double>(count);
				System.Collections.Generic.List<System.Double> average = new System.Collections.Generic.List<System.Double>(count);
				// Sized by the two lengths; once the rebuild finishes, they replace the live
				// buffers.
				core.utils.IDoubleArray differencesArray = (core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(System.Double), period, false);
				core.utils.IDoubleArray closesArray = (core.utils.IDoubleArray)core.utils.Helper.CreateArray(typeof(System.Double), smoothingPeriod, false);
				if (objDataSourceClose.DataType == interfaces.DataType.Candle) {
					System.Int32 i;
					for (i = 0; i < count; ++i) {
						System.Double high = objDataSourceClose.GetSeriesValue(i, 2);
						System.Double low = objDataSourceClose.GetSeriesValue(i, 3);
						high -= low;
						series.Add(high);
						differencesArray.Add(high);
					}
				} else {
					for (System.Int32 i = 0; i < count; ++i) {
						series.Add(System.Double.NaN);
						differencesArray.Add(System.Double.NaN);
					}
				}
				// average receives the SeriesMath.ov results for all ranges. series is then
				// cleared and reused for the percent output.
				SeriesMath.ov(series, 0, series.Count, period, shift, average, null, null);
				series.Clear();
				for (System.Int32 i = 0; i < average.Count; ++i) {
					time1.Add(objDataSourceClose.GetBarOpenTime(i));
					time2.Add(objDataSourceClose.GetBarCloseTime(i));
					System.Double close = average[i];
					closesArray.Add(close);
					System.Double dataValue = System.Double.NaN;
					// With smoothingPeriod 10, the first value appears at i = 11 and is compared
					// with average[2]. Earlier bars stay NaN.
					if (i > smoothingPeriod) {
						System.Double cPrevIPerCounts = average[i - smoothingPeriod + 1];
						if (cPrevIPerCounts > 0) {
							dataValue = 100 * ((close - cPrevIPerCounts) / cPrevIPerCounts);
						}
					}
					series.Add(dataValue);
				}
				System.Collections.Generic.List<System.Collections.Generic.List<System.Double>> values = new System.Collections.Generic.List<System.Collections.Generic.List<System.Double>>();
				values.Add(series);
				base.SetSeries(values, time1, time2);
				// The live buffers are swapped in only after the full rebuild, while the lock is
				// still held.
				closes = closesArray;
				differences = differencesArray;
				percentSeries.LastValue = 0.0;
			}
			base.OnLoadingAccomplished(sender);
		}

		public override System.String ToString() {
			return TextStore.ρ() + aqz + this.GetSignature();
		}

		public override System.String Description {
			get {
				return TextStore.π();
			}
		}

		public override System.String Name {
			get {
				return TextStore.ο();
			}
		}

		public override System.Boolean PlaceInNewWindow {
			get {
				return true;
			}
		}

		public override System.Drawing.Color GetSeriesColor(System.Int32 indexSeries) {
			if (indexSeries == 0) {
				return base.GetSeriesColor(indexSeries);
			}
			return System.Drawing.Color.DimGray;
		}

		public override System.Int32 GetSeriesStyle(System.Int32 indexSeries) {
			if (indexSeries == 0) {
				return base.GetSeriesStyle(indexSeries);
			}
			return 1;
		}

		public override System.Boolean CheckSettings(System.ICloneable settings) {
			// Only TripleLengthSettings are accepted, the same type the Settings getter builds and
			// the setter reads.
			return settings is TripleLengthSettings;
		}

		public override System.ICloneable Settings {
			get {
				TripleLengthSettings objSETi = new TripleLengthSettings();
				objSETi.setDataProviderName(this.SourceSeries[0].Clone() as interfaces.SeriesObject);
				objSETi.setSignature(Signature);
				objSETi.MaMethod(ara);
				objSETi.Period(aqz);
				objSETi.RocPeriod(arb);
				return objSETi;
			}
			set {
				TripleLengthSettings objSETi = value as TripleLengthSettings;
				if (objSETi != null) {
					lock (this) {
						base.SetDataProvider(0, objSETi.getDataProviderName());
						Signature = objSETi.getSignature();
						ara = objSETi.MaMethod();
						aqz = objSETi.Period();
						arb = objSETi.RocPeriod();
					}
					// Recalculate runs after the lock is released, once every field holds its new
					// value.
					base.Recalculate();
				}
			}
		}

	}
}
