/*
 * Derives one output series from a data source by subtracting the value of an inner
 * SeriesIndicator4 from one column of each source bar. The WatermarkKind given at construction
 * picks that column: column 3 when it is bCloseLine, column 2 otherwise. OnLoadingAccomplished
 * builds the full history, and OnNewSeriesData then rewrites only the newest bar. Provider
 * changes, bar events and loads go to the inner indicator before this class computes, so its
 * values are current when read. Calculations and settings updates lock on this instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using core.components;
using interfaces;
using interfaces.settings;
using utils;

namespace Indicators
{
    class SeriesIndicator2 : AbstractIndicator
    {
        #region Class members
        /// <summary>
        /// Inner indicator owned by this one; its Period, 5 by default, is the period shown in
        /// labels and saved in settings.
        /// </summary>
        private SeriesIndicator4 fastATRwilder;
        /// <summary>
        /// Picks the source column and the text returned by Name, Description and ToString; it is
        /// set only in the constructor.
        /// </summary>
        private WatermarkKind atrCalculationSource;
        #endregion

        #region Methods, implementing IndicatorEngine interface
        public override ICloneable Settings
        {
            get
            {
                // Each read builds a fresh PairSettings snapshot holding a clone of the first
                // source series.
                PairSettings re = new PairSettings();
                re.setDataProviderName(SourceSeries[0].Clone() as SeriesObject);	//Input data provider
                re.setSignature(Signature);
                re.Period(fastATRwilder.Period);
                re.AtrSource((int)atrCalculationSource);
                return re;
            }
            set
            {
                if (value is PairSettings)
                {
                    PairSettings wsnu = value as PairSettings;
                    // Provider, signature and period change together under the same lock the
                    // calculations take, so a calculation never sees a mix of old and new values;
                    // Recalculate runs after the lock is released.
                    lock (this)
                    {
                        SetDataProvider(0, wsnu.getDataProviderName()); 	//Original data provider
                        Signature = wsnu.getSignature();							//Signature
                        fastATRwilder.Period = wsnu.Period();
                    }
                    Recalculate();
                }
            }
        }
        public override bool CheckSettings(ICloneable settings)
        {
            // Any other settings type is refused, and the setter ignores it as well.
            return settings is PairSettings;
        }

        public override void SetDataProviderRaw(int index, SeriesObject newSeries)
        {
            // The inner indicator gets the new series first, so both read the same input.
            fastATRwilder.SetDataProviderRaw(index, newSeries);
            base.SetDataProviderRaw(index, newSeries);
        }

        public override void SetDataProvider(int index, SeriesObject newSeries)
        {
            SetDataProviderRaw(index, newSeries);
            base.SetDataProvider(index, newSeries);
        }

        public override bool PlaceInNewWindow
        {
            get
            {
                return true;
            }
        }

        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            // The inner indicator advances before the base class handles the bar.
            fastATRwilder.OnNextBar(sender);
            base.OnNextBar(sender);
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                IDataCacheAccessProvider src = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());

                // The inner indicator is updated first, so the value read below belongs to the new
                // bar.
                fastATRwilder.OnNewSeriesData(sender, timePoint);

                // Only the last bar is recomputed; with one bar or none, start is 0 or less and
                // nothing is written.
                int start = SeriesLength - 1;
                if (start > 0)
                {
                    // For example, a column value of 105 and an inner value of 107 give -2, which
                    // is stored as it is.
                    double res1 = fastATRwilder.GetSeriesValue(start, 0);		//Current signal line

                    //Get fast wilder
                    if (atrCalculationSource == WatermarkKind.bCloseLine) res1 = src.GetSeriesValue(start, 3) - res1;
                    else res1 = src.GetSeriesValue(start, 2) - res1;


                    //Do not skip negative values. They has due indication
                    SetData(start, 0, res1);
                }
            }
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider sourceClose = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2612x42());
                int sourceLength = sender.SeriesLength;
                List<long> outOpenTime = new List<long>(sourceLength);
                List<long> outCloseTime = new List<long>(sourceLength);
                var outBuffer = new List<double>(sourceLength);

                // The inner indicator is fully loaded from the same source before the loop reads
                // its values.
                fastATRwilder.OnLoadingStart(sourceClose);
                fastATRwilder.OnLoadingAccomplished(sourceClose);

                // The first Period bars get NaN: with Period 5, bars 0 to 4 are NaN and bar 5
                // holds the first value. Open and close times are copied for every bar, so the
                // three lists stay the same length.
                for (int i = 0; i < sourceLength; i++)
                {
                    outOpenTime.Add(sourceClose.GetBarOpenTime(i));
                    outCloseTime.Add(sourceClose.GetBarCloseTime(i));

                    //Copy values
                    if (i < fastATRwilder.Period) outBuffer.Add(Double.NaN);
                    else
                    {
                        double res1 = fastATRwilder.GetSeriesValue(i, 0);

                        //Get fast wilder
                        if (atrCalculationSource == WatermarkKind.bCloseLine) res1 = sourceClose.GetSeriesValue(i, 3) - res1;
                        else res1 = sourceClose.GetSeriesValue(i, 2) - res1;

                        //Do not skip negative values. They has due indication

                        outBuffer.Add(res1);
                    }
                }
                // Replaces the whole output series in one call.
                SetSeries(outBuffer, outOpenTime, outCloseTime);
            }

            base.OnLoadingAccomplished(sender);
        }

        public override string ToString()
        {
            // The label starts with text chosen by the source kind, followed by the period and the
            // signature.
            if (atrCalculationSource == WatermarkKind.bCloseLine) return (TextStore.ReadText1524x16() + fastATRwilder.Period + GetSignature());
            else return (TextStore.ReadText1274x16() + fastATRwilder.Period + GetSignature());
        }

        public override string Description
        {
            get
            {
                if (atrCalculationSource == WatermarkKind.bCloseLine) return TextStore.ReadText980x62();
                else return TextStore.ReadText244x62();
            }
        }

        public override string Name
        {
            get
            {
                if (atrCalculationSource == WatermarkKind.bCloseLine) return TextStore.ReadText1090x22();
                else return TextStore.ReadText4962x22();
            }
        }

        public override Color GetSeriesColor(int indexSeries)
        {
            // Output 0 is the only series this class writes; any other index falls back to dim
            // gray.
            if (indexSeries == 0) return Color.Blue;
            else return Color.DimGray;
        }

        public override int GetSeriesStyle(int indexSeries)
        {
            return 5;
        }
        #endregion

        #region Constructor(s)

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source">Source</param>
        internal SeriesIndicator2(WatermarkKind source, IDataCacheAccessControl dataCache) : base(1, dataCache)
        {
            atrCalculationSource = source;
            // The inner indicator shares the data cache; its period stays 5 until settings change
            // it.
            fastATRwilder = new SeriesIndicator4(dataCache, 1);
            fastATRwilder.Period = 5;
        }

        #endregion
    }
}
