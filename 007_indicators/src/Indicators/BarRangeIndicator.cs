/*
 * Produces two series from column 10 of the source. Series 0 copies that column bar by bar, and
 * series 1 is the result of SeriesMath.CalcMin over it with shortPeriod and longPeriod. Tick data
 * yields zeros in both series instead. Bulk loading fills series 1 in one CalcMin pass over the
 * collected column, while live updates compute one bar and pass the previous series 1 value to
 * CalcMin. Both paths take the instance lock and call the base handler after releasing it.
 */
namespace Indicators {
    using core;
    using core.components;
    using interfaces;
    using System.Collections.Generic;

    internal class BarRangeIndicator : AbstractIndicator {
        public override bool CheckSettings(System.ICloneable settings) {
            return settings is BasicColorSettings;
        }

        /// <summary>
        /// Defaults 5 and 0; both are passed unchanged to every CalcMin call.
        /// </summary>
        private int shortPeriod = 5;
        private int longPeriod = 0;

        public override System.ICloneable Settings {
            get {
                BasicColorSettings settings = new BasicColorSettings();
                settings.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                settings.setSignature(Signature);
                settings.ShortPeriod(shortPeriod);
                settings.LongPeriod(longPeriod);
                return settings;
            }

            set {
                BasicColorSettings k = value as BasicColorSettings;
                if (k != null) {
                    // Periods and provider change under the calculation lock, and Recalculate then
                    // rebuilds both series. Any other settings type is ignored.
                    lock (this) {
                        shortPeriod = k.ShortPeriod();
                        longPeriod = k.LongPeriod();
                        SetDataProvider(0, k.getDataProviderName());
                        Signature = k.getSignature();
                    }

                    Recalculate();
                }
            }
        }

        public override string ToString() {
            return TextStore.ReadText2266x6() + GetSignature();
        }

        public override string Description {
            get {
                return TextStore.ReadText2934x54();
            }
        }

        public override bool PlaceInNewWindow {
            get {
                return true;
            }
        }

        /// <summary>
        /// Index 0 is the copied column and index 1 the CalcMin result. Any other index gets an
        /// empty string, as in the two name methods below.
        /// </summary>
        public override string GetSeriesDescr(int indexSeries) {
            if (indexSeries == 0)
                return TextStore.ReadText2702x8();
            else
                if (indexSeries == 1)
                return TextStore.ReadText2592x12();
            else
                return "";
        }

        public override string GetSeriesName(int indexSeries) {
            if (indexSeries == 0)
                return TextStore.ReadText2702x8();
            else
                if (indexSeries == 1)
                return TextStore.ReadText2592x12();
            else
                return "";
        }

        public override string GetSeriesShortName(int indexSeries) {
            if (indexSeries == 0)
                return TextStore.ReadText2702x8();
            else
                if (indexSeries == 1)
                return TextStore.ReadText2340x6();
            else
                return "";
        }

        /// <summary>
        /// Series 0 gets style code 5, and every other index gets code 0.
        /// </summary>
        public override int GetSeriesStyle(int indexSeries) {
            if (indexSeries == 0)
                return 5;
            else
                return 0;
        }

        public override string Name {
            get {
                return TextStore.ReadText2264x14();
            }
        }

        /// <summary>
        /// The 2 given to the base matches the two series, indexes 0 and 1, that both update paths
        /// write.
        /// </summary>
        internal BarRangeIndicator(IDataCacheAccessControl ctrl) : base(2, ctrl) {
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint) {
            lock (this) {
                IDataCacheAccessProvider ds = CheckDataProvider(sender, TextStore.ReadText2814x30());
                int last = sender.SeriesLength - 1;

                // Tick data gets zeros in both series, and no CalcMin call is made.
                if (ds.DataType == DataType.Tick) {
                    SetData(last, 0, 0);
                    SetData(last, 1, 0);
                }
                else {
                    // Series 1 from the bar before is handed to CalcMin along with the two
                    // periods.
                    double prev = SeriesMath.GetValue(this, 1, last - 1);
                    double l0 = ds.GetSeriesValue(last, 10);
                    double o = SeriesMath.CalcMin(ds, 10, last, shortPeriod, longPeriod, prev);

                    SetData(last, 0, l0);
                    SetData(last, 1, o);
                }
            }

            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender) {
            lock (this) {
                IDataCacheAccessProvider ds = CheckDataProvider(sender, TextStore.ReadText2542x42());
                int N = sender.SeriesLength;

                List<long> open = new List<long>(N);
                List<long> close = new List<long>(N);

                List<double> vals = new List<double>(N);
                List<double> vals2 = new List<double>(N);

                // Tick data fills zeros for every bar, so all four lists stay the length N that
                // SetSeries receives.
                if (ds.DataType == DataType.Tick) {
                    for (int i = 0; i < N; i++) {
                        open.Add(sender.GetBarOpenTime(i));
                        close.Add(sender.GetBarCloseTime(i));
                        vals.Add(0d);
                        vals2.Add(0d);
                    }
                }
                else {
                    // Column 10 is collected first so that the single CalcMin call can read the
                    // whole range.
                    for (int i = 0; i < N; i++) {
                        open.Add(sender.GetBarOpenTime(i));
                        close.Add(sender.GetBarCloseTime(i));
                        vals.Add(ds.GetSeriesValue(i, 10));
                    }

                    // Reads vals from index 0 across vals.Count entries. vals2 is passed in empty
                    // and is the list that becomes series 1. The two trailing arguments are null.
                    SeriesMath.CalcMin(vals, 0, vals.Count, shortPeriod, longPeriod, vals2, null, null);
                }

                // Insertion order sets the series index: vals is series 0 and vals2 is series 1.
                List<List<double>> series = new List<List<double>>();
                series.Add(vals);
                series.Add(vals2);

                SetSeries(series, open, close);
            }

            base.OnLoadingAccomplished(sender);
        }
    }
}
