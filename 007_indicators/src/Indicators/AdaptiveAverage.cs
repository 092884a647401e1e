/*
 * Computes a moving average whose weight changes bar by bar. Each value blends the source price
 * with the previous average using 2·w/(period+1), where w is the absolute series 0 value of an
 * owned RelativeStrengthIndex divided by 100. Data-provider changes, bars, new data and loading
 * are forwarded to that companion before this class reads from it. The live and bulk paths follow
 * one plan: NaN for max(period, 9) warm-up bars, a seed from SeriesMath.CalcAverage, then the
 * blend.
 */
namespace Indicators {
    using core;
    using core.components;
    using interfaces;
    using System.Collections.Generic;

    internal class AdaptiveAverage : AbstractIndicator {
        public override bool CheckSettings(System.ICloneable settings) {
            return settings is SerieSettings;
        }

        private int period = 50;
        /// <summary>
        /// Created with Span 9 in the constructor; settings may change that span later.
        /// </summary>
        private RelativeStrengthIndex call;

        public override System.ICloneable Settings {
            get {
                SerieSettings settings = new SerieSettings();
                settings.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                settings.setSignature(Signature);
                settings.Period(period);
                settings.Span(call.Span);
                return settings;
            }

            set {
                SerieSettings k = value as SerieSettings;

                if (k != null) {
                    // Fields change under the lock that the calculation methods take, and
                    // Recalculate runs after the lock is released. Settings of any other type are
                    // ignored.
                    lock (this) {
                        SetDataProvider(0, k.getDataProviderName());
                        period = k.Period();
                        Signature = k.getSignature();
                        call.Span = k.Span();
                    }

                    Recalculate();
                }
            }
        }

        public override void SetDataProviderRaw(int index, SeriesObject newSeries) {
            // Both provider setters also point the companion at the new source through its raw
            // setter.
            call.SetDataProviderRaw(index, newSeries);
            base.SetDataProviderRaw(index, newSeries);
        }

        public override void SetDataProvider(int index, SeriesObject newSeries) {
            call.SetDataProviderRaw(index, newSeries);
            base.SetDataProvider(index, newSeries);
        }

        public override void OnNextBar(IDataCacheAccessProvider sender) {
            call.OnNextBar(sender);
            base.OnNextBar(sender);
        }

        public override string ToString() {
            return TextStore.ReadText1348x10() + period + GetSignature();
        }

        public override string Description {
            get {
                return TextStore.ReadText2036x52();
            }
        }

        public override string Name {
            get {
                return TextStore.ReadText1346x12();
            }
        }

        internal AdaptiveAverage(IDataCacheAccessControl ctrl) : base(1, ctrl) {
            call = new RelativeStrengthIndex(ctrl);
            call.Span = 9;
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint) {
            lock (this) {
                IDataCacheAccessProvider ds = CheckDataProvider(sender, TextStore.ReadText2814x30());
                int ser = SourceSeries[0].getSeriesIndex();
                int last = ds.SeriesLength - 1;

                // The companion is updated before the weight is read, so call.GetSeriesValue(last,
                // 0) already covers the new bar.
                call.OnNewSeriesData(sender, timePoint);

                // Warm-up length, never below 9. With period 50, bars 0 to 49 stay NaN and bar 50
                // is the first to hold a value.
                int dist = period > 9 ? period : 9;

                if (last < dist)
                    SetData(last, double.NaN);
                else {
                    double prev = SeriesMath.GetValue(this, 0, last - 1);

                    // No previous average exists yet, so this bar is seeded instead of blended.
                    if (double.IsNaN(prev)) {
                        double v = SeriesMath.CalcAverage(ds, ser, last, period);

                        SetData(last, v);
                    }
                    else {
                        // Worked weight: a companion value of 60 gives diff 0.6, and with period
                        // 50 mult is 1.2/51, about 0.0235, so next is about 0.0235·val +
                        // 0.9765·prev. A companion value of 0 leaves the previous average
                        // unchanged.
                        double diff = System.Math.Abs(call.GetSeriesValue(last, 0)) / 100;
                        double val = ds.GetSeriesValue(last, ser);
                        double mult = 2d * diff / (period + 1);
                        double next = mult * val + (1 - mult) * prev;

                        SetData(last, next);
                    }
                }
            }

            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender) {
            lock (this) {
                IDataCacheAccessProvider ds = CheckDataProvider(sender, TextStore.ReadText2612x42());
                int ser = SourceSeries[0].getSeriesIndex();
                int N = sender.SeriesLength;

                List<long> open = new List<long>(N);
                List<long> close = new List<long>(N);
                List<double> vals = new List<double>(N);

                call.OnLoadingStart(sender);
                call.OnLoadingAccomplished(sender);

                // Phase 0 stores dist warm-up NaNs. Phase 1 seeds, and repeats on the next bar
                // while the average is NaN. Phase 2 blends. Phases only move forward.
                int fase = 0;
                int dist = period > 9 ? period : 9;

                for (int i = 0; i < N; i++) {
                    open.Add(ds.GetBarOpenTime(i));
                    close.Add(ds.GetBarCloseTime(i));

                    if (fase == 0) {
                        vals.Add(double.NaN);

                        if (vals.Count == dist)
                            fase = 1;
                    }
                    else
                    if (fase == 1) {
                        double d = SeriesMath.CalcAverage(ds, ser, i, period);
                        vals.Add(d);

                        if (!double.IsNaN(d))
                            fase = 2;
                    }
                    else {
                        double d = System.Math.Abs(call.GetSeriesValue(i, 0)) / 100;
                        double val = ds.GetSeriesValue(i, ser);
                        // The previous value comes from the list being built, so each step uses
                        // the value just computed.
                        double prev = SeriesMath.GetElement(vals, i - 1);
                        double mult = 2d * d / (period + 1);
                        double next = mult * val + (1 - mult) * prev;

                        vals.Add(next);
                    }
                }

                SetSeries(vals, open, close);
            }

            base.OnLoadingAccomplished(sender);
        }
    }
}
