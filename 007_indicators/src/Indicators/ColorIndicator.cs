/*
 * Draws a histogram of the difference between two inner SeriesIndicator4 series, with each bar
 * colored by whether that difference rose or fell. The two series are built on the same source,
 * and every data-provider change goes to both of them and to the base indicator. On a full load,
 * the short series is recalculated on a worker thread while the long one is recalculated on the
 * calling thread. The signal and color arrays are then rebuilt in one pass. After the load,
 * OnNextBar adds a color slot and OnNewSeriesData fills the newest bar's value and color.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using core.components;
using core.utils;
using interfaces;
using utils;

namespace Indicators
{
    /// <summary>
    /// Histogram indicator of the difference between a short and a long series, drawn with colored nodes.
    /// </summary>
    internal partial class ColorIndicator : core.components.AbstractIndicator
    {
        /// <summary>
        /// Data container of the short series.
        /// </summary>
        private SeriesIndicator4 shortSeries;

        /// <summary>
        /// Data container of the long series.
        /// </summary>
        private SeriesIndicator4 longSeries;

        /// <summary>
        /// Holds one color per bar, indexed like the bars. OnLoadingAccomplished replaces the whole
        /// array, and OnNextBar/OnNewSeriesData append to it and overwrite the last entry.
        /// </summary>
        private IColorArray Colors;

        #region Settings

        /// <summary>
        /// The indicator settings.
        /// </summary>
        public override System.ICloneable Settings
        {
            get
            {
                // Packs the indicator state into a SerieStyleSettings: ShortPeriod goes into
                // BaseWidth, LongPeriod into BaseLength, and the two cycle colors into the line
                // and marker colors.
                SerieStyleSettings next = new SerieStyleSettings();
                next.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                next.setSignature(this.Signature);

                next.BaseWidth = this.ShortPeriod;
                next.BaseLength = this.LongPeriod;
                next.BaseLineColor = this.PositiveCycleColor;
                next.BaseMarkerColor = this.NegativeCycleColor;

                return next;
            }

            set
            {
                // Values of any other type are silently ignored. In that case nothing is changed
                // and nothing is recalculated.
                SerieStyleSettings settings = value as SerieStyleSettings;
                if (settings != null)
                {
                    // Assigns every field under the same lock that OnNewSeriesData and
                    // OnLoadingAccomplished take, so a recalculation never sees half-applied
                    // settings. Recalculate runs after the lock is released.
                    lock (this)
                    {
                        this.SetDataProvider(0, settings.getDataProviderName());
                        this.Signature = settings.getSignature();

                        this.ShortPeriod = settings.BaseWidth;
                        this.LongPeriod = settings.BaseLength;
                        this.PositiveCycleColor = settings.BaseLineColor;
                        this.NegativeCycleColor = settings.BaseMarkerColor;
                    }
                    this.Recalculate();
                }
            }
        }

        public override bool CheckSettings(ICloneable settings)
        {
            return settings is SerieStyleSettings;
        }

        /// <summary>
        /// Both inner series get the raw provider too; otherwise their values would keep coming
        /// from the old source.
        /// </summary>
        public override void SetDataProviderRaw(int index, SeriesObject newSeries)
        {
            this.shortSeries.SetDataProviderRaw(index, newSeries);
            this.longSeries.SetDataProviderRaw(index, newSeries);

            base.SetDataProviderRaw(index, newSeries);
        }

        /// <summary>
        /// The inner series are set raw and only the base call takes the full path, so only the
        /// indicator itself goes through SetDataProvider.
        /// </summary>
        public override void SetDataProvider(int index, SeriesObject newSeries)
        {
            this.shortSeries.SetDataProviderRaw(index, newSeries);
            this.longSeries.SetDataProviderRaw(index, newSeries);

            base.SetDataProvider(index, newSeries);
        }

        #endregion

        public override string ToString()
        {
            return string.Concat(new object[]
                                     {
                                         TextStore.ReadText2540x4(),
                                         this.ShortPeriod,
                                         TextStore.ReadText4448x2(),
                                         this.LongPeriod,
                                         this.GetSignature()
                                     });
        }

        public override string Description
        {
            get
            {
                return TextStore.ReadText3214x46();
            }
        }

        public override string Name
        {
            get
            {
                return TextStore.Ө();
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

        /// <summary>
        /// Only one series exists, so indexSeries is ignored and the color comes straight from the
        /// per-bar array.
        /// </summary>
        public override Color GetSeriesNodeColor(int indexDateTime, int indexSeries)
        {
            return this.Colors[indexDateTime];
        }

        /// <summary>
        /// Visualize series with colored nodes if <tt>true</tt>.
        /// </summary>
        public override bool UseColoredNodes
        {
            get
            {
                return true;
            }
        }

        private System.Drawing.Color PositiveCycleColor = Color.Green;
        private System.Drawing.Color NegativeCycleColor = Color.Red;

        internal ColorIndicator(IDataCacheAccessControl src)
            : base(1, src)
        {
            // Default periods are 5 and 34. Both series read source index 0, and the color array
            // is allocated to MAX_SERIES_CAPACITY up front.
            this.shortSeries = new SeriesIndicator4(src, 0);
            this.shortSeries.Period = 5;

            this.longSeries = new SeriesIndicator4(src, 0);
            this.longSeries.Period = 34;

            this.Colors = (IColorArray)(Helper.CreateArray(typeof(System.Drawing.Color), core.Const.MAX_SERIES_CAPACITY, false));
        }

        public override void OnNextBar(interfaces.IDataCacheAccessProvider sender)
        {
            this.shortSeries.OnNextBar(sender);
            this.longSeries.OnNextBar(sender);
            // Appends a placeholder slot for the new bar. OnNewSeriesData then overwrites it
            // through LastValue, so this call must come first.
            this.Colors.Add(Color.Transparent);
            base.OnNextBar(sender);
        }

        public override void OnNewSeriesData(interfaces.IDataCacheAccessProvider sender, long timePoint)
        {
            int sm;
            double cur0, prev0, signal, prevSignal;

            lock (this)
            {
                this.CheckDataProvider(sender, TextStore.ReadText2814x30());
                this.shortSeries.OnNewSeriesData(sender, timePoint);
                this.longSeries.OnNewSeriesData(sender, timePoint);

                // Runs only when at least two bars exist, so that sm - 1 is a valid index.
                sm = this.SeriesLength - 1;
                if (sm > 0)
                {
                    cur0 = this.shortSeries.GetSeriesValue(sm, 0);
                    prev0 = this.longSeries.GetSeriesValue(sm, 0);
                    // Example: short 1.20 and long 1.05 give a signal of 0.15. If the value taken
                    // for bar sm - 1 is 0.10, the bar turns PositiveCycleColor.
                    signal = cur0 - prev0;
                    this.SetData(sm, 0, signal);

                    prevSignal = SeriesMath.ov(this, 0, sm - 1);
                    if (signal > prevSignal)
                    {
                        this.Colors.LastValue = this.PositiveCycleColor;
                    }
                    else if (signal < prevSignal)
                    {
                        this.Colors.LastValue = this.NegativeCycleColor;
                    }
                    else
                    {
                        // On an equal signal the bar repeats the color of the bar before it, which
                        // is the second-to-last entry because the last entry is the current slot.
                        this.Colors.LastValue = this.Colors[this.Colors.Count - 2]; // previous
                    }
                }
            }

            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                // sign is the checked provider that supplies the bar open and close times and the
                // bar count used below.
                IDataCacheAccessProvider sign = (IDataCacheAccessProvider)this.CheckDataProvider(sender, TextStore.ReadText2542x42());
                int count = sender.SeriesLength;

                List<long> dates = new List<long>(count);
                List<long> closes = new List<long>(count);
                List<double> signals = new List<double>(count);

                RecalcArgs c2 = new RecalcArgs(sign);
                // The short series is recalculated on a worker thread while the long series is
                // recalculated here. WaitOne blocks until c2.Complete is signalled, so the loop
                // reads both series only once that signal arrives.
                SeparateThread.QueueUserWorkItem(new WaitCallback(this.RecalculateShortSeries), c2);
                this.longSeries.Recalculate();

                c2.Complete.WaitOne();

                // Colors are built into a new array and swapped in only after the loop, so readers
                // see either the old array or the complete new one.
                IColorArray colors = (IColorArray)(Helper.CreateArray(typeof(System.Drawing.Color), core.Const.MAX_SERIES_CAPACITY, false));

                for (int i = 0; i < count; i++)
                {
                    dates.Add(sign.GetBarOpenTime(i));
                    closes.Add(sign.GetBarCloseTime(i));
                    double cur = this.shortSeries.GetSeriesValue(i, 0);
                    double prev = this.longSeries.GetSeriesValue(i, 0);
                    double signal = cur - prev;
                    signals.Add(signal);
                    // Bars 0 and 1 always get PositiveCycleColor. From bar 2 on, the color follows
                    // the change from the previous signal. Example: signals 0.5, 0.8, 0.8 and 0.3
                    // give positive, positive, positive (equal, so bar 1's color is copied) and
                    // then negative.
                    if (i > 1)
                    {
                        double prevSignal = signals[i - 1];
                        if (signal > prevSignal)
                        {
                            colors.Add(this.PositiveCycleColor);
                        }
                        else if (signal < prevSignal)
                        {
                            colors.Add(this.NegativeCycleColor);
                        }
                        else
                        {
                            colors.Add(colors[colors.Count - 1]);
                        }
                    }
                    else
                    {
                        colors.Add(this.PositiveCycleColor);
                    }
                }
                // Writes all signals with their open and close times in one call, instead of bar
                // by bar.
                SetSeries(signals, dates, closes);
                this.Colors = colors;
            }
            base.OnLoadingAccomplished(sender);
        }


    }
}
