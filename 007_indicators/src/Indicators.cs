/*
 * Builds a smoothed line from one source series by passing each bar's value through aek, along
 * with four carried state values: a bar count, an accumulated factor and two last-extreme values.
 * For high-low-close bars two columns are passed; for other types, one. OnLoadingAccomplished
 * computes the whole series, OnNextBar computes a newly opened bar and advances the state, and
 * OnNewSeriesData recomputes the current bar from copies of that state. Each of them, and the
 * Settings setter, works under the object lock.
 */
using SeriesStyleIndex = Indicators.SeriesStyle;
using SeriesWidthIndex = Indicators.SeriesStyle;
using System;
using System.Collections.Generic;
using core.components;
using core.data;
using interfaces;
using interfaces.settings;
using utils;

namespace Indicators {
    internal partial class AdaptiveSmoothingIndicator : AbstractIndicator {

        /// <summary>
        /// Stored as gc (slow) and gd (fast) in ThresholdSettings4 and restored from it in the
        /// Settings setter.
        /// </summary>
        private double slowSmoothing = 0.020;
        private double fastSmoothing = 0.200;
        /// <summary>
        /// State passed to aek by ref, describing the position just before the bar being built, so
        /// the current bar can be recomputed. Defaults match the reseed in OnNextBar.
        /// </summary>
        private int barCount = 1;
        private double accumulatedFactor = 0.000;
        private double lastHigh = Double.NaN;
        private double lastLow = Double.NaN;

        internal AdaptiveSmoothingIndicator(IDataCacheAccessControl e)
            : base(1, e) {
        }

#pragma warning disable 628

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, Int64 timePoint) {
            lock (this) {
                var w = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());

                SourceSeries[0].getSeriesIndex();

                Int32 curBar = SeriesLength - 1;

                // The indicator's own previous output is the input to aek; NaN means there is no
                // earlier computed bar, so the raw source value is written instead.
                Double xprev = GetSeriesValue(curBar - 1, 0);
                if (Double.IsNaN(xprev)) {
                    if (w.DataType == DataType.BarsHLC) {
                        xprev = w.GetSeriesValue(curBar, 3);
                    } else {
                        xprev = w.GetSeriesValue(curBar, (Int32)w.DataType);
                    }
                } else {
                    // Выполняем вычисления
                    Int32 _cnt = barCount;
                    // Copies leave the fields untouched. This handler can fire many times for one
                    // forming bar, and each call must restart from the state left after the
                    // previous bar, not from the last update's result.
                    Double _ad = accumulatedFactor;
                    Double _lastHigh = lastHigh;
                    Double _lastLow = lastLow;

                    Double dh;
                    Double dl;
                    // For high-low-close data, column 3 goes to aek as dh and column 2 as dl;
                    // other types read the one column whose index equals the DataType value and
                    // use it for both.
                    if (w.DataType == DataType.BarsHLC) {
                        dh = w.GetSeriesValue(curBar, 3);
                        dl = w.GetSeriesValue(curBar, 2);
                    } else {
                        dh = dl = w.GetSeriesValue(curBar, (Int32)w.DataType);
                    }
                    xprev = aek(w, xprev, dh, dl, ref _ad, ref _lastHigh, ref _lastLow, ref _cnt);
                }

                SetData(curBar, xprev);

            }

            // The base handler runs after the lock is released.
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnNextBar(IDataCacheAccessProvider sender) {
            Double xprev = Double.NaN;
            Int32 curBar = 0;
            lock (this) {
                var w = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.Μ());

                SourceSeries[0].getSeriesIndex();

                curBar = SeriesLength - 1;

                xprev = GetSeriesValue(curBar - 1, 0);

                // With no earlier output, the new bar starts the series: for high-low-close data
                // the two extremes come from columns 2 and 3, the factor becomes 0 and the count
                // 1.
                if (Double.IsNaN(xprev)) {
                    if (w.DataType == DataType.BarsHLC) {
                        xprev = w.GetSeriesValue(curBar, 3);
                        lastHigh = w.GetSeriesValue(curBar, 2);
                    } else {
                        lastHigh = xprev = w.GetSeriesValue(curBar, (Int32)w.DataType);
                    }

                    lastLow = xprev;
                    accumulatedFactor = 0.0;
                    barCount = 1;
                } else {
                    // Выполняем вычисления
                    Double dh;
                    Double dl;
                    if (w.DataType == DataType.BarsHLC) {
                        dh = w.GetSeriesValue(curBar, 3);
                        dl = w.GetSeriesValue(curBar, 2);
                    } else {
                        dh = dl = w.GetSeriesValue(curBar, (Int32)w.DataType);
                    }
                    // Passing the fields by ref commits aek's state changes, so later updates of
                    // this bar start from here.
                    xprev = aek(w, xprev, dh, dl, ref accumulatedFactor, ref lastHigh, ref lastLow, ref barCount);
                }

                SetData(curBar, xprev);
            }
            base.OnNextBar(sender);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender) {
            lock (this) {
                var w = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());

                SourceSeries[0].getSeriesIndex();

                Int32 sLength = sender.SeriesLength;
                List<Int64> tog = new List<Int64>(sLength);
                List<Int64> tog2 = new List<Int64>(sLength);

                List<Double> series = new List<Double>(sLength);

                // c, dw, de and dr are the running state. ct, dp, dsf and dgh copy it at the top
                // of each pass, so after the loop they hold the state from before the last bar.
                // With three bars, the copy is taken before bar 2, which lets OnNewSeriesData
                // recompute bar 2.
                Int32 c = 1;
                Double dq = Double.NaN;
                Double dw = 0.0;
                Double de = Double.NaN;
                Double dr = Double.NaN;
                Int32 ct = 1;
                Double dp = 0.0;
                Double dsf = Double.NaN;
                Double dgh = Double.NaN;

                for (Int32 i = 0; i < sLength; i++) {
                    ct = c;
                    dp = dw;
                    dsf = de;
                    dgh = dr;

                    // dq is NaN on the first bar and again after any NaN result. Such a bar
                    // reseeds dq and both extremes but leaves dw and c unchanged.
                    if (Double.IsNaN(dq)) {
                        if (w.DataType == DataType.BarsHLC) {
                            dq = w.GetSeriesValue(i, 3);
                            de = w.GetSeriesValue(i, 2);
                        } else {
                            dq = de = w.GetSeriesValue(i, (Int32)w.DataType);
                        }
                        dr = dq;
                    } else {
                        // Выполняем вычисления
                        Double dh;
                        Double dl;
                        if (w.DataType == DataType.BarsHLC) {
                            dh = w.GetSeriesValue(i, 3);
                            dl = w.GetSeriesValue(i, 2);
                        } else {
                            dh = dl = w.GetSeriesValue(i, (Int32)w.DataType);
                        }
                        dq = aek(w, dq, dh, dl, ref dw, ref de, ref dr, ref c);
                    }

                    // Open times, close times and values are kept at the same index for SetSeries.
                    tog.Add(sender.GetBarOpenTime(i));
                    tog2.Add(sender.GetBarCloseTime(i));

                    series.Add(dq);

                }

                // The fields are written only once the full pass is done.
                barCount = ct;
                lastHigh = dsf;
                lastLow = dgh;
                accumulatedFactor = dp;


                SetSeries(series, tog, tog2);
            }

            base.OnLoadingAccomplished(sender);
        }

        public override string ToString() {
            return TextStore.ReadText2404x6() + GetSignature();
        }

        public override bool CheckSettings(ICloneable settings) {
            // Only ThresholdSettings4 is accepted, matching the cast in the Settings setter.
            return settings is ThresholdSettings4;
        }

        public override ICloneable Settings {
            get {
                ThresholdSettings4 rv = new ThresholdSettings4();
                rv.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                rv.setSignature(Signature);
                rv.gd(fastSmoothing);
                rv.gc(slowSmoothing);
                return rv;
            }
            set {
                ThresholdSettings4 pars = value as ThresholdSettings4;
                if (pars != null) {
                    lock (this) {
                        // The lock keeps data handlers from seeing half-applied settings.
                        // Recalculate runs after it is released.
                        SetDataProvider(0, pars.getDataProviderName());
                        Signature = pars.getSignature();
                        slowSmoothing = pars.gc();
                        fastSmoothing = pars.gd();
                    }

                    Recalculate();
                }
            }
        }

        public override Int32 GetSeriesStyle(Int32 indexSeries) {
            // Returns the same style for every series index.
            return (Int32)SeriesStyleIndex.SeriesLowPriority1;
        }

        /// <summary>
        /// Имя индикатора.
        /// </summary>
        public override String Name {
            get {
                return TextStore.ү();
            }
        }

        /// <summary>
        /// Описание индикатора.
        /// </summary>
        public override String Description {
            get {
                return TextStore.ReadText2386x48();
            }
        }

        public override Int32 GetSeriesWidth(Int32 indexSeries) {
            // Returns the same width for every series index.
            return (Int32)SeriesWidthIndex.Thick;
        }
    }
}
