/*
 * Computes a single-output indicator over one source series, using a window length (default 50)
 * and an integer method index that selects one of six variants (0, 1, 2, 3, 4 and 8). Settings
 * pass to and from LengthSettings2, and applying new settings triggers Recalculate.
 * OnLoadingAccomplished fills the whole output in bulk through one SeriesMath routine, and
 * OnNewSeriesData then computes only the newest point. Variants 1, 2 and 8 are recursive: their
 * first point is seeded with the ow result, and each later point also takes the indicator's own
 * previous output. Any other method index makes ToString, Name and Description throw
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using interfaces;
using interfaces.settings;

using core.components;
namespace Indicators
{
	class SeriesIndicator4 : AbstractIndicator
	{
		/// <summary>
		/// Window length in points, replaced by the Period from applied settings.
		/// </summary>
		private int windowLength = 50;
		/// <summary>
		/// Variant selector; values outside 0–4 and 8 match no branch in the update methods, so
		/// nothing is computed for them.
		/// </summary>
		private int methodIndex;
		internal int Period { get { return windowLength; } set { windowLength = value; } }

		/// <summary>
		/// A null value is not a LengthSettings2 instance, so it also yields false.
		/// </summary>
		public override bool CheckSettings(ICloneable settings) {
			return settings is LengthSettings2;
		}
		
		public override ICloneable Settings {
			get {
				var conf = new LengthSettings2();
				conf.Period(this.windowLength);
				conf.MaMethod(this.methodIndex);
				// Stores a clone of the first source series, not the live instance.
				conf.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
				conf.setSignature(this.Signature);
				return conf;
			}
			set {
				// A value that is not a LengthSettings2, including null, is ignored without error
				// and no recalculation happens.
				var conf = value as LengthSettings2;
				if (conf != null) {
					// All four fields change together under the lock that the update handlers also
					// take, so a handler sees either the old settings or the new ones; Recalculate
					// runs after the lock is released.
					lock (this) {
						this.windowLength = conf.Period();
						this.methodIndex = conf.MaMethod();
						base.SetDataProvider(0, conf.getDataProviderName());
						this.Signature = conf.getSignature();
					}
					Recalculate();
				}
			}
		}
		
		/// <summary>
		/// The label joins the variant's text, the window length and the signature, e.g. variant
		/// text, 50, then the signature.
		/// </summary>
		public override string ToString() {
			if (0 == methodIndex)
				return string.Concat(TextStore.т(), this.windowLength, GetSignature());
			else if (1 == methodIndex)
				return string.Concat(TextStore.у(), this.windowLength, GetSignature());
			else if (2 == methodIndex)
				return string.Concat(TextStore.ф(), this.windowLength, GetSignature());
			else if (3 == methodIndex)
				return string.Concat(TextStore.ч(), this.windowLength, GetSignature());
			else if (4 == methodIndex)
				return string.Concat(TextStore.ц(), this.windowLength, GetSignature());
			else if (8 == methodIndex)
				return string.Concat(TextStore.ReadText1314x8(), this.windowLength, GetSignature());
			else throw new ArgumentException(string.Format(TextStore.л(), methodIndex));
		}

		public override string Description {
			get {
				if (0 == this.methodIndex)
					return TextStore.м();
				else if (1 == this.methodIndex)
					return TextStore.н();
				else if (2 == this.methodIndex)
					return TextStore.о();
				else if (3 == this.methodIndex)
					return TextStore.п();
				else if (4 == this.methodIndex)
					return TextStore.р();
				else if (8 == this.methodIndex)
					return TextStore.с();
				else throw new ArgumentException(string.Format(TextStore.л(), this.methodIndex));
			}
		}
		
		public override string Name {
			get {
				if (0 == this.methodIndex)
					return TextStore.е();
				else if (1 == this.methodIndex)
					return TextStore.ж();
				else if (2 == this.methodIndex)
					return TextStore.з();
				else if (3 == this.methodIndex)
					return TextStore.и();
				else if (4 == this.methodIndex)
					return TextStore.й();
				else if (8 == this.methodIndex)
					return TextStore.к();
				else throw new ArgumentException(string.Format(TextStore.л(), this.methodIndex));
			}
		}
		
		/// <summary>
		/// maType is stored without validation, so a bad value surfaces only when ToString, Name or
		/// Description is read.
		/// </summary>
		internal SeriesIndicator4(IDataCacheAccessControl dcpp, int maType):base(1, dcpp) {
			this.methodIndex = maType;
		}
		
		override public void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint) {
			lock (this) {
				CheckDataProvider(sender, TextStore.ReadText2814x30());
				SourceSeries[0].getSeriesIndex();
				int seriesPointNumber = sender.SeriesLength;
				// A point is computed only once the series is longer than the window; with window
				// 50, the first computed index is 50, when the length reaches 51.
				if (seriesPointNumber > this.windowLength) {
					int i = seriesPointNumber - 1;
					if (0 == this.methodIndex) {
						double avg = SeriesMath.ow((IDataVector)SourceSeries[0], i, this.windowLength);
						this.SetData(i, 0, avg);
					}
					else if (1 == this.methodIndex) {
						// Index equal to the window is the first computed point, so the recursive
						// variant has no previous output yet and is seeded with ow.
						if (i == this.windowLength) {
							double avg = SeriesMath.ow((IDataVector)SourceSeries[0], i, this.windowLength);
							this.SetData(i, 0, avg);
						}
						else {
							// Reads this indicator's own column 0 at the previous index, which the
							// previous update or bulk load must already have written.
							Double m2 = SeriesMath.ov(this, 0, i - 1);
							double avg = SeriesMath.ov((IDataVector)SourceSeries[0], i, this.windowLength, m2);
							this.SetData(i, 0, avg);
						}
					}
					else if (3 == this.methodIndex) {
						double avg = SeriesMath.ox((IDataVector)SourceSeries[0], i, this.windowLength);
						this.SetData(i, 0, avg);
					}
					else if (2 == this.methodIndex) {
						if (i == this.windowLength) {
							double avg = SeriesMath.ow((IDataVector)SourceSeries[0], i, this.windowLength);
							this.SetData(i, 0, avg);
						}
						else {
							Double m2 = SeriesMath.ov(this, 0, i - 1);
							double avg = SeriesMath.ow((IDataVector)SourceSeries[0], i, this.windowLength, m2);
							this.SetData(i, 0, avg);
						}
					}
					else if (4 == this.methodIndex) {
						double avg = SeriesMath.oy((IDataVector)SourceSeries[0], i, this.windowLength);
						this.SetData(i, 0, avg);
					}
					else if (8 == this.methodIndex) {
						if (i == this.windowLength) {
							double avg = SeriesMath.ow((IDataVector)SourceSeries[0], i, this.windowLength);
							this.SetData(i, 0, avg);
						}
						else {
							Double m2 = SeriesMath.ov(this, 0, i - 1);
							double avg = SeriesMath.ox((IDataVector)SourceSeries[0], i, this.windowLength, m2);
							this.SetData(i, 0, avg);
						}
					}
				}
			}
			// Called after the lock is released, once the new point is stored.
			base.OnNewSeriesData(sender, timePoint);
		}
		
		override public void OnLoadingAccomplished(IDataCacheAccessProvider sender) {
			lock (this) {
				CheckDataProvider(sender, TextStore.ReadText2542x42());
				int pointsCount = sender.SeriesLength;
				// The three lists are pre-sized to the point count and filled by the chosen
				// SeriesMath routine with values, their times and the times left undefined.
				List<long> dataTime = new List<long>(pointsCount);
				List<long> notDefinedDataTime = new List<long>(pointsCount);
				List<double> dataValues = new List<double>(pointsCount);
				if (0 == this.methodIndex)
					SeriesMath.oz((IDataVector)SourceSeries[0], 0, pointsCount, this.windowLength, dataValues, dataTime, notDefinedDataTime);
				else if (1 == this.methodIndex)
					SeriesMath.ow((IDataVector)SourceSeries[0], 0, pointsCount, this.windowLength, dataValues, dataTime, notDefinedDataTime);
				else if (2 == this.methodIndex)
					SeriesMath.ox((IDataVector)SourceSeries[0], 0, pointsCount, this.windowLength, dataValues, dataTime, notDefinedDataTime);
				else if (3 == this.methodIndex)
					SeriesMath.oy((IDataVector)SourceSeries[0], 0, pointsCount, this.windowLength, dataValues, dataTime, notDefinedDataTime);
				else if (4 == this.methodIndex)
					SeriesMath.pa((IDataVector)SourceSeries[0], 0, pointsCount, this.windowLength, dataValues, dataTime, notDefinedDataTime);
				else if (8 == this.methodIndex)
					SeriesMath.pb((IDataVector)SourceSeries[0], 0, pointsCount, this.windowLength, dataValues, dataTime, notDefinedDataTime);
				// Replaces the whole output with the bulk result under the same lock.
				SetSeries(dataValues, dataTime, notDefinedDataTime);
			}
			base.OnLoadingAccomplished(sender);
		}
	}
}
