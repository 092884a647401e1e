/*
 * Computes an indicator from two source series by calling the abstract CalcDiff on a pair of bars,
 * one from each series. OnNewSeriesData handles a live tick: it pairs the last bar of each source
 * and overwrites this indicator's last value. OnLoadingAccomplished rebuilds the whole history by
 * merging the two bar timelines in open-time order into one value buffer plus open and close time
 * lists, then hands them to SetSeries. Both handlers do their work under a lock on this object and
 * call the base handler only after the lock is released.
 */
using System;
using System.Collections.Generic;
using interfaces;
using core.utils;

namespace core.components
{
	public abstract class TwoSeriesIndicator : AbstractIndicator
	{
		/// <summary>
		/// Subclasses return the combined value for bar index1 of series seriesIndex1 in
		/// dataProvider1 and bar index2 of series seriesIndex2 in dataProvider2.
		/// </summary>
		protected abstract double CalcDiff(IDataCacheAccessProvider dataProvider1,
													  int index1,
													  int seriesIndex1,
													  IDataCacheAccessProvider dataProvider2,
													  int index2,
													  int seriesIndex2);

		/// <summary>
		/// The 2 passed to the base constructor is the number of source series, which
		/// SourceSeries[0] and SourceSeries[1] below rely on.
		/// </summary>
		public TwoSeriesIndicator(int seriesCount, IDataCacheAccessControl controlPoint)
			: base(seriesCount, 2, controlPoint)
		{
		}


		public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
		{
			lock (this)
			{
				CheckDataProvider(sender, "TwoSeriesIndicator::OnNewSeriesData(sender,timePoint)");
				SeriesObject object1 = SourceSeries[0];
				IDataCacheAccessProvider provider1 = object1.DataProvider;
				int seriesIndex1 = object1.getSeriesIndex();
				SeriesObject object2 = SourceSeries[1];
				IDataCacheAccessProvider provider2 = object2.DataProvider;
				int seriesIndex2 = object2.getSeriesIndex();


				// Until both sources have a provider, the tick changes no value but is still
				// passed on to the base handler.
				if (provider1 != null && provider2 != null)
				{
					int len1 = provider1.SeriesLength - 1;
					int len2 = provider2.SeriesLength - 1;

					double diff = CalcDiff( provider1, len1, seriesIndex1, provider2, len2, seriesIndex2 );
					// The result goes into series 0 at this indicator's own last index, not at the
					// source indices.
					SetData(SeriesLength - 1, 0, diff);
				}
			}

			base.OnNewSeriesData(sender, timePoint);

		}

		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			lock (this)
			{
				CheckDataProvider(sender, "TwoSeriesIndicator::OnLoadingAccomplished(IDataCacheAccessProvider sender)" );
				SeriesObject object1 = SourceSeries[0];
				IDataCacheAccessProvider provider1 = object1.DataProvider;
				int ind1 = object1.getSeriesIndex();
				int len1 = provider1.SeriesLength;

				SeriesObject object2 = SourceSeries[1];
				IDataCacheAccessProvider provider2 = object2.DataProvider;
				int ind2 = object2.getSeriesIndex();
				int len2 = provider2.SeriesLength;


				// Each merge step emits one point, so the output can hold at most len1 + len2
				// points.
				int totalCapacity = (len1 + len2);
				List<long> openTimeLine = new List<long>(totalCapacity);
				List<long> closeTimeLine = new List<long>(totalCapacity);
				List<double> bufer = new List<double>(totalCapacity);

				// If either source is empty, SetSeries receives three empty lists.
				if (len1 > 0 && len2 > 0)
				{
					int index1 = 0;
					int index2 = 0;

					long UTCBarOpenTime1 = provider1.GetBarOpenTime(index1);
					long UTCBarOpenTime2 = provider2.GetBarOpenTime(index2);

					// Before merging, the source that starts earlier skips ahead to the bar that
					// FindBarIntervalTick returns for the other source's first open time.
					if (UTCBarOpenTime1 < UTCBarOpenTime2)
					{
						index1 = Helper.FindBarIntervalTick( provider1, UTCBarOpenTime2, true, false );
					}
					else if (UTCBarOpenTime2 < UTCBarOpenTime1)
					{
						index2 = Helper.FindBarIntervalTick( provider2, UTCBarOpenTime1, true, false );
					}

					// Each pass advances at least one index, so the loop ends. Example: source 1
					// opens at 0 and 60, source 2 at 0, 30 and 60. The equal 0s emit one point and
					// advance both. 60 against 30 emits 30 and pairs it with source 1's bar 0. The
					// equal 60s then emit the last point, giving 0, 30, 60.
					while (index1 < len1 || index2 < len2)
					{
						// A source that has run out stays on its last bar, so its times can still
						// be compared while the other source finishes.
						int correctedIndex1 = index1 < len1 ? index1 : index1 - 1;
						int correctedIndex2 = index2 < len2 ? index2 : index2 - 1;

						UTCBarOpenTime1 = provider1.GetBarOpenTime(correctedIndex1);
						UTCBarOpenTime2 = provider2.GetBarOpenTime(correctedIndex2);

						long UTCBarCloseTime1 = provider1.GetBarCloseTime(correctedIndex1);
						long UTCBarCloseTime2 = provider2.GetBarCloseTime(correctedIndex2);

						double diff = Double.NaN;

						if (UTCBarOpenTime1 < UTCBarOpenTime2)
						{
							if (index1 < len1)
							{
								openTimeLine.Add(UTCBarOpenTime1);
								closeTimeLine.Add(UTCBarCloseTime1);
								// The earlier source-1 bar is paired with the source-2 bar before
								// the current one, which is the latest source-2 bar already
								// emitted.
								diff = CalcDiff( provider1, correctedIndex1, ind1, provider2, correctedIndex2 - 1, ind2 );
								index1++;
							}
							else if (index2 < len2)
							{
								openTimeLine.Add(UTCBarOpenTime2);
								closeTimeLine.Add(UTCBarCloseTime2);
								diff = CalcDiff( provider1, correctedIndex1, ind1, provider2, correctedIndex2, ind2 );
								index2++;
							}
						}
						else if (UTCBarOpenTime1 > UTCBarOpenTime2)
						{
							if (index2 < len2)
							{
								openTimeLine.Add(UTCBarOpenTime2);
								closeTimeLine.Add(UTCBarCloseTime2);
								diff = CalcDiff( provider1, correctedIndex1 - 1, ind1, provider2, correctedIndex2, ind2 );
								index2++;
							}
							else if (index1 < len1)
							{
								openTimeLine.Add(UTCBarOpenTime1);
								closeTimeLine.Add(UTCBarCloseTime1);
								diff = CalcDiff( provider1, correctedIndex1, ind1, provider2, correctedIndex2, ind2 );
								index1++;
							}
						}
						else
						{
							// When open times match, both sources give one shared point, and each
							// index that has not run out advances.
							openTimeLine.Add(UTCBarOpenTime1);
							closeTimeLine.Add(UTCBarCloseTime1);

							diff = CalcDiff(provider1, correctedIndex1, ind1, provider2, correctedIndex2, ind2);
							if (index1 < len1)
							{
								index1++;
							}

							if (index2 < len2) 
							{
								index2++;
							}
						}
						bufer.Add(diff);
					}
				}

				SetSeries(bufer, openTimeLine, closeTimeLine);
			}

			base.OnLoadingAccomplished(sender);
		}

	}
}
