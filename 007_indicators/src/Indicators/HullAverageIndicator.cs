/*
 * Computes a Hull-style average: twice the weighted average over halfPeriod minus the weighted
 * average over period, then weighted-averaged again over smoothLength. In live updates, hullBuffer
 * holds the intermediate difference per bar, and OnNextBar adds a NaN slot that OnNewSeriesData
 * fills. A full reload splits the two weighted averages between a worker thread and the calling
 * thread, waits for both, and rebuilds the output series and hullBuffer together.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using interfaces;
using core.components;
using core.utils;
using utils;
namespace Indicators
{

    partial class HullAverageIndicator : AbstractIndicator
    {
        private IDoubleArray hullBuffer;
        private int smoothLength;
        private int halfPeriod;

        public override bool CheckSettings(ICloneable settings)
        {
            return settings is PeriodSeriesSettings;
        }

        public override ICloneable Settings
        {
            get
            {
                PeriodSeriesSettings settings = new PeriodSeriesSettings();
                settings.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                settings.setSignature(Signature);
                // Only period is carried in the settings; halfPeriod and smoothLength are not part
                // of them.
                settings.Period(period);
                return settings;
            }
            set
            {
                PeriodSeriesSettings initSettings = value as PeriodSeriesSettings;
                if (initSettings != null)
                {
                    lock (this)
                    {
                        SetDataProvider(0, initSettings.getDataProviderName());
                        Signature = initSettings.getSignature();
                        period = initSettings.Period();
                    }
                    Recalculate();
                }
            }
        }

        public override string ToString()
        {
            return String.Concat(TextStore.ReadText4506x6(), period, GetSignature());
        }

        public override string Description
        {
            get
            {
                return TextStore.ReadText4804x48();
            }
        }

        public override string Name
        {
            get
            {
                return TextStore.ReadText4504x8();
            }
        }

        private int period = 50;
        internal HullAverageIndicator(IDataCacheAccessControl e)
            : base(1, e)
        {
            aru = 50;
        }

        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            // This slot is the current bar's entry and is overwritten through LastValue on the
            // next data update.
            hullBuffer.Add(Double.NaN);
            base.OnNextBar(sender);
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                IDataCacheAccessProvider dataSender = CheckDataProvider(sender, TextStore.ReadText2814x30());
                int seriesIndexSeriesIndexSeriesIndex = SourceSeries[0].getSeriesIndex();
                int latesecIndex = SeriesLength - 1;
                double halfAverage = SeriesMath.WeightedAverage(dataSender, seriesIndexSeriesIndexSeriesIndex, latesecIndex, halfPeriod);
                double fullAverage = SeriesMath.WeightedAverage(dataSender, seriesIndexSeriesIndexSeriesIndex, latesecIndex, period);

                // Example: a half average of 10.5 and a full average of 10.0 give 11.0.
                hullBuffer.LastValue = 2 * halfAverage - fullAverage;

                // While the bar index is below period, the output is NaN, even though the
                // intermediate value is still stored.
                if (latesecIndex >= period)
                {
                    // Smooths the trailing smoothLength entries of hullBuffer, ending at the
                    // newest one.
                    double value = SeriesMath.WeightedAverage(hullBuffer, hullBuffer.Count - 1, smoothLength);
                    SetData(latesecIndex, value);
                }
                else
                {

                    SetData(latesecIndex, Double.NaN);
                }
            }
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider dataSender = CheckDataProvider(sender, TextStore.ReadText2612x42());
                int seriesIndex = SourceSeries[0].getSeriesIndex();
                int length = sender.SeriesLength;
                List<long> opentimes = new List<long>(length);
                List<long> closetimes = new List<long>(length);
                List<double> values = new List<double>(length);
                RecalcArgs args = new RecalcArgs(dataSender);
                args.Bufer = new List<double>(length);
                args.SeriesIndex = seriesIndex;
                // The half-period averages are written into args.Bufer through
                // RecalculateHalfAverages on SeparateThread, while this thread computes the
                // full-period averages.
                SeparateThread.QueueUserWorkItem(new WaitCallback(RecalculateHalfAverages), args);
                SeriesMath.WeightedAverages(dataSender, seriesIndex, 0, length, period, values, null, null);
                // Blocks until the worker signals Complete, so Bufer is filled before it is read.
                args.Complete.WaitOne();
                List<double> buffer = args.Bufer;
                IDoubleArray newBuffer = (IDoubleArray)Helper.CreateArray(typeof(double), smoothLength, false);
                for (int i = 0; i < length; i++)
                {
                    opentimes.Add(dataSender.GetBarOpenTime(i));
                    closetimes.Add(dataSender.GetBarCloseTime(i));
                    double data = 2 * buffer[i] - values[i];
                    newBuffer.Add(data);
                    // buffer is overwritten with the differences so it can be smoothed directly
                    // below, and values is cleared to receive the result.
                    buffer[i] = data;
                }
                values.Clear();
                SeriesMath.WeightedAverages(buffer, 0, buffer.Count, smoothLength, values, null, null);
                SetSeries(values, opentimes, closetimes);
                // Assigned last, so live updates continue from the reloaded differences.
                hullBuffer = newBuffer;
            }
            base.OnLoadingAccomplished(sender);
        }
    }
}
