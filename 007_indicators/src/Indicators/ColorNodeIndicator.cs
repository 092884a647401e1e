/*
 * Computes an oscillator from a wrapped ColorIndicator and colours each bar's node by the
 * direction of that oscillator. Each value is the wrapped indicator's first series minus its
 * moving average over averagePeriod. A node is upColor when the value rose against the previous
 * bar, downColor when it fell, and keeps the previous colour when unchanged. Bar, data and
 * provider events are passed to the wrapped indicator before this class reads from it. nodeColors
 * holds one colour per bar, kept in step with the series by OnNextBar and rebuilt whole in
 * OnLoadingAccomplished.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using interfaces;
using core.components;
using core.utils;
namespace Indicators
{

    class ColorNodeIndicator : AbstractIndicator
    {
        /// <summary>
        /// The setter below acts only on ExtendedSerieSettings values and ignores any other
        /// accepted object.
        /// </summary>
        public override bool CheckSettings(ICloneable settings)
        {
            return settings is SerieStyleSettings;
        }

        public override ICloneable Settings
        {
            get
            {
                // The fields are stored in generic settings slots: arr goes to BaseWidth, ars to
                // BaseLength, art to Depth, and the two colours to BaseLineColor and
                // BaseMarkerColor.
                ExtendedSerieSettings settings = new ExtendedSerieSettings();
                settings.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                settings.setSignature(Signature);
                settings.BaseWidth = arr;
                settings.BaseLength = ars;
                settings.Depth = art;
                settings.BaseLineColor = upColor;
                settings.BaseMarkerColor = downColor;
                return settings;
            }
            set
            {
                ExtendedSerieSettings initSettings = value as ExtendedSerieSettings;
                if (initSettings != null)
                {
                    lock (this)
                    {
                        SetDataProvider(0, initSettings.getDataProviderName());
                        Signature = initSettings.getSignature();
                        arr = initSettings.BaseWidth;
                        ars = initSettings.BaseLength;
                        art = initSettings.Depth;
                        upColor = initSettings.BaseLineColor;
                        downColor = initSettings.BaseMarkerColor;
                    }
                    // Recalculate runs after the lock is released, once every field has been
                    // assigned.
                    Recalculate();
                }
            }
        }

        public override void SetDataProviderRaw(int index, SeriesObject newSeries)
        {
            // The wrapped indicator gets the same series so that both read one source, and the raw
            // variant is used for it.
            sourceIndicator.SetDataProviderRaw(index, newSeries);
            base.SetDataProviderRaw(index, newSeries);
        }

        public override void SetDataProvider(int index, SeriesObject newSeries)
        {
            // Only the wrapped indicator takes the raw variant here, leaving this indicator's own
            // provider switch to the base call.
            sourceIndicator.SetDataProviderRaw(index, newSeries);
            base.SetDataProvider(index, newSeries);
        }

        public override string ToString()
        {
            return String.Concat(TextStore.ReadText68x4(), arr, TextStore.ReadText4448x2(), ars, TextStore.ReadText4448x2(), art, GetSignature());
        }

        public override string Description
        {
            get
            {
                return TextStore.ReadText5418x46();
            }
        }

        public override string Name
        {
            get
            {
                return TextStore.ReadText1208x6();
            }
        }

        public override bool PlaceInNewWindow
        {
            get
            {
                return true;
            }
        }

        public override int GetSeriesStyle(int indexSeries)
        {
            return 5;
        }

        public override Color GetSeriesNodeColor(int indexDateTime, int indexSeries)
        {
            // Indexed by bar only, so indexSeries has no effect; the index must lie within the
            // colours added so far.
            return nodeColors[indexDateTime];
        }

        public override bool UseColoredNodes
        {
            get
            {
                return true;
            }
        }

        private Color upColor = Color.Green;
        private Color downColor = Color.Red;
        private ColorIndicator sourceIndicator;
        private IColorArray nodeColors;
        private int averagePeriod = 5;
        /// <summary>
        /// arr and ars pass straight through to the wrapped indicator's periods, so setting them
        /// changes that indicator's calculation.
        /// </summary>
        private int arr { get { return sourceIndicator.ShortPeriod; } set { sourceIndicator.ShortPeriod = value; } }
        private int ars { get { return sourceIndicator.LongPeriod; } set { sourceIndicator.LongPeriod = value; } }
        private int art { get { return averagePeriod; } set { averagePeriod = value; } }
        internal ColorNodeIndicator(IDataCacheAccessControl e)
            : base(1, e)
        {
            sourceIndicator = new ColorIndicator(e);
            // Created empty, then grows by one colour per bar.
            nodeColors = (IColorArray)Helper.CreateArray(typeof(Color), core.Const.MAX_SERIES_CAPACITY, false);
        }

        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            sourceIndicator.OnNextBar(sender);
            // A Transparent placeholder keeps the colour count equal to the bar count, and
            // OnNewSeriesData overwrites it through LastValue.
            nodeColors.Add(Color.Transparent);
            base.OnNextBar(sender);
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                CheckDataProvider(sender, TextStore.ReadText2814x30());
                // The wrapped indicator must update first, because its value at bar j is read just
                // below.
                sourceIndicator.OnNewSeriesData(sender, timePoint);
                int j = SeriesLength - 1;
                // The j > 0 check ensures that bar j - 1 exists for the comparison; the first bar
                // keeps its Transparent placeholder.
                if (j > 0)
                {
                    double f1 = sourceIndicator.GetSeriesValue(j, 0);
                    double f2 = SeriesMath.MovingAverage(sourceIndicator, 0, j, averagePeriod);
                    double f3 = f1 - f2;
                    SetData(j, 0, f3);
                    // Example: if the previous value is 0.4 and f3 is 0.6, the node gets upColor;
                    // if f3 is 0.2, it gets downColor.
                    double g = SeriesMath.GetValue(this, 0, j - 1);
                    if (f3 > g)
                        nodeColors.LastValue = upColor;
                    else if (f3 < g)
                        nodeColors.LastValue = downColor;
                    else
                        nodeColors.LastValue = nodeColors[nodeColors.Count - 2];
                }
            }
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                CheckDataProvider(sender, TextStore.ReadText2542x42());
                int length = sender.SeriesLength;
                List<long> opentimes = new List<long>(length);
                List<long> closetimes = new List<long>(length);
                List<double> values = new List<double>(length);
                // The wrapped indicator is fully reloaded before its values and averages are read.
                sourceIndicator.OnLoadingStart(sender);
                sourceIndicator.OnLoadingAccomplished(sender);
                // This fills values with the moving averages and the two time lists with bar
                // times, which SetSeries reuses below.
                SeriesMath.MovingAverages(sourceIndicator, 0, 0, length, averagePeriod, values, opentimes, closetimes);
                IColorArray newColors = (IColorArray)Helper.CreateArray(typeof(Color), core.Const.MAX_SERIES_CAPACITY, false);
                for (int i = 0; i < length; i++)
                {
                    double val = sourceIndicator.GetSeriesValue(i, 0);
                    // The average is replaced in place by the difference, so values ends up
                    // holding the finished series.
                    val -= values[i];
                    values[i] = val;
                    // Bars 0 and 1 always get upColor; comparison starts at bar 2.
                    if (i > 1)
                    {
                        double val2 = values[i - 1];
                        if (val > val2)
                            newColors.Add(upColor);
                        else if (val < val2)
                            newColors.Add(downColor);
                        else
                            newColors.Add(newColors[newColors.Count - 1]);
                    }
                    else
                        newColors.Add(upColor);
                }
                SetSeries(values, opentimes, closetimes);
                // The colours are built in a separate array and swapped in only after the series
                // is set, so the previous colours remain until then.
                nodeColors = newColors;
            }
            base.OnLoadingAccomplished(sender);
        }


    }
}
