/*
 * Computes a one-series indicator whose value on each bar is the difference between two results
 * that SeriesMath.ov derives from the source data, one with the fast length and offset and one
 * with the slow ones. OnLoadingAccomplished builds the whole history first, running the Recalc
 * work item on a separate thread while the fast series is computed, then stores the differences
 * and seeds fastValues, slowValues, fastLast, slowLast and lastSource. OnNewSeriesData then
 * rewrites only the newest bar. OnNextBar carries the closed bar's results forward and opens a NaN
 * slot for the next one, so loading must finish before either live handler runs.
 * DifferenceSettings is a cloneable settings object holding a period (default 13) and two levels.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using core.utils;
using interfaces;
using interfaces.settings;
/****************************************************************************/
namespace Indicators
{
    //---------------------------------------------------------------------
    partial class DifferenceIndicator : core.components.AbstractIndicator
    {
        /************************************************************************/
        public override string ToString()
        { return "3.lta001.3494 N_RECALCS=" + arn + " " + arp + GetSignature(); }
        /// <summary>
        /// The name and description are fixed strings and do not change with the settings.
        /// </summary>
        public override string Description { get { return "lta002 NAME"; } }
        public override string Name { get { return "lta002"; } }
        public override bool PlaceInNewWindow { get { return true; } }

        /**********************************************************************/
        private IDoubleArray fastValues;
        /// <summary>
        /// Only read in the shown code; fastLength also sizes the history buffer that
        /// OnLoadingAccomplished creates.
        /// </summary>
        private int fastLength;
        private int fastOffset;
        /// <summary>
        /// Results for the last closed bar. They are passed back into SeriesMath.ov so the open bar
        /// can be recomputed from them.
        /// </summary>
        private double fastLast = double.NaN, slowLast = double.NaN;

        /// <summary>
        /// Null until OnLoadingAccomplished assigns it, as is fastValues, so the live handlers rely
        /// on loading having run first.
        /// </summary>
        private IDoubleArray slowValues;
        private int slowLength;
        private int slowOffset;

        private IDoubleArray diffValues;
        /// <summary>
        /// Source value of the last closed bar, carried into GetData calls as the prior value.
        /// </summary>
        private double lastSource = double.NaN;
        /**********************************************************************/
        internal DifferenceIndicator(IDataCacheAccessControl host) : base(1, host)
        {
            // Defaults for two of the four parameters; aro and arq keep their field defaults until
            // settings are applied.
            arn = 3;
            arp = 10;

            diffValues = (IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
            // The newest output slot is reset to 0 here, after each new bar and after loading.
            diffValues.LastValue = 0;
            AddSeries(diffValues);
        }
        /************************************************************************/
        public override System.Drawing.Color GetSeriesColor(int indexSeries)
        {
            // Series 0 keeps the base colour and style; any other index is drawn dim gray with
            // style 1.
            if (indexSeries == 0) { return base.GetSeriesColor(indexSeries); }
            return Color.DimGray;
        }
        public override int GetSeriesStyle(int indexSeries)
        {
            if (indexSeries == 0) { return base.GetSeriesStyle(indexSeries); }
            return 1;
        }
        /************************************************************************/
        public override bool CheckSettings(ICloneable settings) { return (settings is IndicatorSettings2); }
        /// <summary>
        /// Maps arn, aro, arp and arq to A, B, C and D in that order, and the setter reads them
        /// back in the same order.
        /// </summary>
        public override ICloneable Settings
        {
            get
            {
                IndicatorSettings2 result = new IndicatorSettings2();
                result.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                result.setSignature(Signature);
                result.A = ((DifferenceIndicator)this).arn;
                result.B = ((DifferenceIndicator)this).aro;
                result.C = ((DifferenceIndicator)this).arp;
                result.D = ((DifferenceIndicator)this).arq;
                return result;
            }
            set
            {
                IndicatorSettings2 indicatorSettings = value as IndicatorSettings2;
                // Settings of any other type are ignored silently; CheckSettings applies the same
                // type test.
                if (indicatorSettings != null)
                {
                    /****************************************************************/
                    lock (this)
                    {
                        SetDataProvider(0, indicatorSettings.getDataProviderName());
                        this.Signature = ((IndicatorSettings2)indicatorSettings).getSignature();

                        ((DifferenceIndicator)this).arn = indicatorSettings.A;
                        ((DifferenceIndicator)this).aro = indicatorSettings.B;
                        ((DifferenceIndicator)this).arp = indicatorSettings.C;
                        ((DifferenceIndicator)this).arq = indicatorSettings.D;
                    }
                    /*****************************************************************/
                    Recalculate();
                    /*****************************************************************/
                }
            }
        }
        /**********************************************************************/
        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            IDataCacheAccessProvider objSource = (IDataCacheAccessProvider)CheckDataProvider(sender, "OnNextBar");

            // The source already holds the new bar, so SeriesLength - 2 is the bar that just
            // closed.
            lastSource = GetData(objSource, objSource.SeriesLength - 2, lastSource);

            // Freezes the results for the closing bar, using the current last slot, before the NaN
            // slot for the new bar is appended below.
            fastLast = SeriesMath.ov(fastValues, fastValues.Count - 1, fastLength, fastOffset, fastLast);
            slowLast = SeriesMath.ov(slowValues, slowValues.Count - 1, slowLength, slowOffset, slowLast);

            // Appends an empty slot that OnNewSeriesData fills with the new bar's source value.
            fastValues.Add(double.NaN);
            slowValues.Add(double.NaN);

            base.OnNextBar(sender);
            diffValues.LastValue = 0;
        }
        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                IDataCacheAccessProvider objSource = (IDataCacheAccessProvider)CheckDataProvider(sender, "OnNewSeriesData");

                int lastIdx = sender.SeriesLength - 1;
                double yy = GetData(objSource, lastIdx, lastSource);
                // Both histories share the same source value; only the lengths and offsets passed
                // to SeriesMath.ov differ.
                fastValues.LastValue = yy;
                slowValues.LastValue = yy;

                // The warm-up is the longer of the two lengths. For example, with lengths 5 and
                // 10, bars 0 to 9 get NaN and bar 10 gets the first difference.
                int offset = ((((fastLength > slowLength)) ? fastLength : slowLength));
                if (lastIdx >= offset)
                {
                    double l1 = SeriesMath.ov(fastValues, fastValues.Count - 1, fastLength, fastOffset, fastLast);
                    double l2 = SeriesMath.ov(slowValues, slowValues.Count - 1, slowLength, slowOffset, slowLast);
                    double result = l1 - l2;
                    SetData(lastIdx, 0, result);
                }
                else SetData(lastIdx, 0, double.NaN);
            }

            base.OnNewSeriesData(sender, timePoint);
        }
        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider objSource = (IDataCacheAccessProvider)CheckDataProvider(sender, "OnLoadingAccomplished");

                int num = sender.SeriesLength;
                // Bar open and close times, collected so that SetSeries can align the rebuilt
                // output with the source bars.
                List<long> sd = new List<long>(num); /*open*/
                List<long> close = new List<long>(num);
                List<double> yy = new List<double>(num);
                double ddd = double.NaN;
                for (int i = 0; i < num; i++)
                {
                    sd.Add(((IDataCacheAccessProvider)objSource).GetBarOpenTime(i));
                    close.Add(((IDataCacheAccessProvider)objSource).GetBarCloseTime(i));
                    // Each read passes the previous value (ddd) forward, as the live handlers do
                    // with lastSource.
                    double value = GetData(objSource, i, ddd);
                    ddd = value;
                    yy.Add(value);
                }
                /*************************************************************/
                RecalcArgs args1 = new RecalcArgs(null);
                args1.Bufer = yy;
                // The Recalc work item receives the same source values and hands its result back
                // through args1.Bufer.
                utils.SeparateThread.QueueUserWorkItem(new WaitCallback(Recalc), (object)args1);
                /*************************************************************/
                List<double> ma = new List<double>(num);

                // The fast series is computed on this thread while the work item runs.
                SeriesMath.ov(yy, 0, yy.Count, fastLength, fastOffset, ma, null, null);

                // Blocks until the work item signals Complete; only after that can args1.Bufer be
                // read as the second series.
                args1.Complete.WaitOne();
                List<double> ma1 = args1.Bufer;
                /*************************************************************/
                lastSource = yy.Count > 1 ? yy[yy.Count - 2] : double.NaN;

                IDoubleArray ix = (IDoubleArray)Helper.CreateArray(typeof(double), fastLength, false);
                IDoubleArray iz = (IDoubleArray)Helper.CreateArray(typeof(double), slowLength, false);

                // The source list is reused to hold the output differences.
                yy.Clear();
                for (int i = 0; i < num; i++)
                {
                    double l1 = ma[i];
                    double l2 = ma1[i];

                    // Every bar's result is stored, and these arrays replace the live histories
                    // further down.
                    ix.Add(l1);
                    iz.Add(l2); 

                    double result = l1 - l2;
                    yy.Add(result);
                }

                List<List<double>> sss = new List<List<double>>();
                sss.Add(yy);
                // Replaces the whole output series at once, passing a single list because the
                // indicator has one series.
                SetSeries(sss, sd, close);
                diffValues.LastValue = 0;

                fastValues = ix;
                slowValues = iz;
                // Taken from second-to-last entries for the same reason as lastSource, so the
                // first live update continues from the closed bar.
                fastLast = ma.Count > 1 ? ma[ma.Count - 2] : double.NaN;
                slowLast = ma1.Count > 1 ? ma1[ma1.Count - 2] : double.NaN;
            }

            base.OnLoadingAccomplished(sender);
        }
        /************************************************************************/
    }
    /************************************************************************/
    [controls.settings.TabPageAttribute("lta001", "lta001")]
    [controls.settings.SettingsAttribute("lta011", typeof(DifferenceSettings))]
    [utils.settings.ClassConverterAttribute("lta011", typeof(DifferenceSettings))]
    internal class DifferenceSettings : interfaces.settings.SingleSettings
    {
        private int upperLevel;
        private int lowerLevel;
        /// <summary>
        /// Only period has a non-zero default; both levels start at 0.
        /// </summary>
        private int period = 13;

        public override object Clone()
        {
            DifferenceSettings clone = new DifferenceSettings();
            // The data provider is cloned rather than shared, and a null provider stays null.
            clone.DataProvider = (this.DataProvider != null ? (interfaces.SeriesObject)this.DataProvider.Clone() : null);
            clone.Signature = this.Signature;
            clone.period = this.period;
            clone.upperLevel = this.upperLevel;
            clone.lowerLevel = this.lowerLevel;
            return clone;
        }

        [controls.settings.LocalizedDisplayName(10, "ind.period")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [utils.settings.XmlValueCoverter("ind.period", typeof(int), 1)]
        public int Period() { return period; }

        /// <summary>
        /// Each value has a getter and a setter method under one key, with index 1 on the getter
        /// and 2 on the setter.
        /// </summary>
        [utils.settings.XmlValueCoverter("ind.period", typeof(int), 2)]
        public void Period(int value) { period = value; }

        [controls.settings.LocalizedDisplayName(11, "ind.upperLevel")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [utils.settings.XmlValueCoverter("ind.upperLevel", typeof(int), 1)]
        public int UpperLevel() { return upperLevel; }

        [utils.settings.XmlValueCoverter("ind.upperLevel", typeof(int), 2)]
        public void UpperLevel(int value) { upperLevel = value; }

        [controls.settings.LocalizedDisplayName(12, "ind.lowerLevel")]
        [controls.settings.LocalizedCategory(2, "lta001")]
        [utils.settings.XmlValueCoverter("ind.lowerLevel", typeof(int), 1)]
        public int LowerLevel() { return lowerLevel; }

        [utils.settings.XmlValueCoverter("ind.lowerLevel", typeof(int), 2)]
        public void LowerLevel(int value) { lowerLevel = value; }
    }
    /************************************************************************/
}
