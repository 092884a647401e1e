/*
 * Declares three parameter-settings classes and two indicators that turn a source bar series into
 * a single output line drawn in its own window. Each settings class keeps integer parameters
 * behind attributed get/set method pairs, and its Clone copies every field and clones the data
 * provider. ValueSeriesIndicator fills its line with an autocorrelation of applied prices over a
 * 10-bar window. It computes the whole history in OnLoadingAccomplished and then updates the
 * newest bar in OnNextBar and OnNewSeriesData, so loading must come first.
 * NormalizedRangeIndicator outputs a per-bar ratio, and both indicators guard their state with
 * lock(this).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using core;
using core.components;
using interfaces;
using interfaces.settings;
using utils;
using controls;
using controls.settings;
using core.utils;
using utils.settings;

namespace Indicators
{
    /// <summary>
    /// Settings holding one window length, exposed as "ind.period" and defaulting to 25.
    /// </summary>
    [TabPage("lta001", "lta001")]
    [Settings("lta054", typeof(PeriodSettings3))]
    [ClassConverter("lta054", typeof(PeriodSettings3))]
    class PeriodSettings3 : SingleSerieSettings
    {
        private int normalizePeriod = 25;
        public PeriodSettings3()
        {
        }

        /// <summary>
        /// Copies the signature and the period and gives the copy its own Clone() of the data
        /// provider rather than the same reference. A null provider stays null.
        /// </summary>
        public override object Clone()
        { 
            PeriodSettings3 obj = new PeriodSettings3();
            obj.Signature = this.Signature;
            obj.normalizePeriod = this.normalizePeriod;
            obj.DataProvider = this.DataProvider != null ? (SeriesObject)this.DataProvider.Clone() : null;
            return obj;
        }

        /// <summary>
        /// Getter and setter share the "ind.period" key and differ only in the last converter
        /// argument: 1 on the getter, 2 on the setter.
        /// </summary>
        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int Period() { return normalizePeriod; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void Period(int value) { normalizePeriod = value; }
    }
}

namespace Indicators
{    
    /// <summary>
    /// Settings for a period (default 25), a signal period (default 9) and two method selectors,
    /// which start at 0.
    /// </summary>
    [TabPage("lta001", "lta001")]
    [Settings("lta049", typeof(OscillatorSettings4))]
    [ClassConverter("lta049", typeof(OscillatorSettings4))]
    class OscillatorSettings4 : SingleSettings
    {
        private int maMethod;
        private int period = 25;
        private int signalPeriod = 9;
        private int signalMethod;
        public OscillatorSettings4()
        {
        }

        /// <summary>
        /// Copies all four integers and the signature, and clones the data provider when one is
        /// set.
        /// </summary>
        public override object Clone()
        {
            OscillatorSettings4 obj = new OscillatorSettings4();
            obj.DataProvider = this.DataProvider != null ? (SeriesObject)this.DataProvider.Clone() : null;
            obj.Signature = this.Signature;
            obj.period = this.period;
            obj.maMethod = this.maMethod;
            obj.signalPeriod = this.signalPeriod;
            obj.signalMethod = this.signalMethod; 
            return obj;
        }

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int Period() { return period; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void Period(int value) { period = value; }

        [LocalizedDisplayName(11, "ind.maMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.maMethod", typeof(int), 1)]
        public int MaMethod() { return maMethod; }

        [XmlValueCoverter("ind.maMethod", typeof(int), 2)]
        public void MaMethod(int value) { maMethod = value; }

        [LocalizedDisplayName(12, "ind.signalPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.signalPeriod", typeof(int), 1)]
        public int SignalPeriod() { return signalPeriod; }

        [XmlValueCoverter("ind.signalPeriod", typeof(int), 2)]
        public void SignalPeriod(int value) { signalPeriod = value; }

        [LocalizedDisplayName(13, "ind.signalMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.signalMethod", typeof(int), 1)]
        public int SignalMethod() { return signalMethod; }

        [XmlValueCoverter("ind.signalMethod", typeof(int), 2)]
        public void SignalMethod(int value) { signalMethod = value; }
    }
}

namespace Indicators
{
    /// <summary>
    /// Unlike the two classes above, this one has no field initializers, so period, maMethod and
    /// rocPeriod all start at 0.
    /// </summary>
    [TabPage("lta001", "lta001")]
    [Settings("lta045", typeof(TripleLengthSettings))]
    [ClassConverter("lta045", typeof(TripleLengthSettings))]
    class TripleLengthSettings : SingleSettings
    {
        private int maMethod;
        private int period;
        private int rocPeriod;

        public TripleLengthSettings()
        {
        }

        /// <summary>
        /// Field-by-field copy, and the copy gets its own clone of the data provider. Assignment
        /// order does not matter here because the new object has no logic in its setters.
        /// </summary>
        public override object Clone()
        {
            TripleLengthSettings obj = new TripleLengthSettings();
            obj.rocPeriod = this.rocPeriod;
            obj.maMethod = this.maMethod;
            obj.period = this.period;
            obj.DataProvider = this.DataProvider != null ? (SeriesObject)this.DataProvider.Clone() : null;
            obj.Signature = this.Signature;
            return obj;
        }

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int Period() { return period; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void Period(int value) { period = value; }

        [LocalizedDisplayName(11, "ind.maMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.maMethod", typeof(int), 1)]
        public int MaMethod() { return maMethod; }

        [XmlValueCoverter("ind.maMethod", typeof(int), 2)]
        public void MaMethod(int value) { maMethod = value; }

        [LocalizedDisplayName(12, "ind.rocPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.rocPeriod", typeof(int), 1)]
        public int RocPeriod() { return rocPeriod; }

        [XmlValueCoverter("ind.rocPeriod", typeof(int), 2)]
        public void RocPeriod(int value) { rocPeriod = value; }
    }
}

namespace Indicators
{
    partial class ValueSeriesIndicator : AbstractIndicator
    {
        /// <summary>
        /// Window length for both autocorrelation paths. Bars with index below 10 get NaN in the
        /// live update.
        /// </summary>
        private int normalizePeriod = 10;
        /// <summary>
        /// Lag passed to both autocorrelation calls. It starts at 0.
        /// </summary>
        private int lag;
        /// <summary>
        /// Buffer of applied prices. It is null until OnLoadingAccomplished assigns it, so
        /// OnNextBar and OnNewSeriesData depend on loading having run first.
        /// </summary>
        private IDoubleArray normalizedDataSeries;
        /// <summary>
        /// The output series registered in the constructor. Its LastValue is reset to 0 after
        /// loading and after each new bar.
        /// </summary>
        private IDoubleArray priceArray;

        public override string ToString()
        {
            // The text joins the key, the smallPause number and the signature with no separators,
            // so smallPause 10 with signature "S" gives "lta05410S".
            return "lta054" + this.smallPause + this.GetSignature();
        }

        public override string Description
        {
            get
            {
                return "lta004";
            }
        }

        public override string Name
        {
            get
            {
                return "lta005";
            }
        }

        public override bool PlaceInNewWindow
        {
            get
            {
                return true;
            }
        }

        public override string GetSeriesDescr(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return "lta006";
            }
            return "";
        }
        public override string GetSeriesName(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return "lta006";
            }
            return "";
        }

        public override string GetSeriesShortName(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return "lta006";
            }
            return "";
        }

        /// <summary>
        /// Series 0 takes the base color; any other index is drawn DimGray.
        /// </summary>
        public override Color GetSeriesColor(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return base.GetSeriesColor(indexSeries);
            }
            return System.Drawing.Color.DimGray;
        }

        public override int GetSeriesStyle(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return base.GetSeriesStyle(indexSeries);
            }
            return 1;
        }

        /// <summary>
        /// Only OffsetSettings is accepted, matching the type that the Settings getter and setter
        /// exchange.
        /// </summary>
        public override bool CheckSettings(ICloneable settings)
        {
            return settings is OffsetSettings;
        }

        public override ICloneable Settings
        {
            get
            {
                // A new object is built on each read, so changing it does nothing until it is
                // assigned back. Span carries bigPause and offset carries smallPause.
                OffsetSettings obj = new OffsetSettings();
                obj.setDataProviderName((SeriesObject)this.SourceSeries[0].Clone());
                obj.setSignature(this.Signature);
                obj.SetSpan(this.bigPause);
                obj.SetOffset(this.smallPause);
                return obj;
            }
            set
            {
                OffsetSettings s = value as OffsetSettings;
                if (s != null)
                {
                    // All four fields change under the same lock that the data callbacks take, so
                    // a calculation never sees a half-applied update. Recalculate runs after the
                    // lock is released.
                    lock (this)
                    {
                        this.SetDataProvider(0, s.getDataProviderName());
                        this.Signature = s.getSignature();
                        this.bigPause = s.GetSpan();
                        this.smallPause = s.GetOffset();
                    }
                    this.Recalculate();
                }
            }
        }

        internal ValueSeriesIndicator(IDataCacheAccessControl sourceDataCache)
            : base(1, sourceDataCache)
        {
            // smallPause starts at 10. It appears only in ToString and in the offset settings, not
            // in the autocorrelation.
            smallPause = 10; 

            // A double array sized to the maximum series capacity holds the indicator output and
            // is registered as its only series.
            priceArray = (IDoubleArray)Helper.CreateArray(typeof(double), Const.MAX_SERIES_CAPACITY, true);
            priceArray.LastValue = 0;
            AddSeries(priceArray);
        }

        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            // A NaN placeholder is appended first so the buffer gains a slot for the new bar.
            // OnNewSeriesData then overwrites that slot with the real price.
            normalizedDataSeries.Add(Double.NaN);
            base.OnNextBar(sender); 
            priceArray.LastValue = 0;
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                IDataCacheAccessProvider series = (IDataCacheAccessProvider)CheckDataProvider(sender, "lta007");
                // pos is the index of the newest bar, so a series of 11 bars gives pos 10.
                int pos = sender.SeriesLength - 1;
                // Replaces the NaN placeholder at the end of the buffer with the newest bar's
                // applied price.
                normalizedDataSeries.LastValue = GetAppliedPrice(series, pos);

                // With the window at 10, bars 0 through 9 get NaN and bar 10 is the first computed
                // value.
                if (pos >= normalizePeriod)
                {
                    // A median from SeriesMath, taken on this indicator with 0 and pos - 1, is the
                    // centre value passed to the autocorrelation below.
                    double avarage = SeriesMath.GetMedian(this, 0, pos - 1);

                    // Works on the buffer's last index with the 10-bar window and the lag, and
                    // writes the result at the newest bar position.
                    double autocorr = SeriesMath.GetAutocorrelation(normalizedDataSeries, normalizedDataSeries.Count - 1, normalizePeriod, lag, avarage);
                    SetData(pos, 0, autocorr);
                }
                else
                {
                    SetData(pos, 0, double.NaN); 
                }

            }
            // The base handler runs after the lock is released, once the new value is stored.
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider series = (IDataCacheAccessProvider)CheckDataProvider(sender, "lta007");
                int n = sender.SeriesLength;

                List<long> openTimes = new List<long>(n);
                List<long> closeTimes = new List<long>(n);
                List<double> array = new List<double>(n);
                List<double> prices = new List<double>(n);

                // A fresh buffer of capacity normalizePeriod is filled with every applied price.
                // It replaces normalizedDataSeries only after the bulk result is set.
                IDoubleArray normalArray = (IDoubleArray)Helper.CreateArray(typeof(double), this.normalizePeriod, false);

                for (int i = 0; i < n; ++i)
                {
                    openTimes.Add(sender.GetBarOpenTime(i));
                    closeTimes.Add(sender.GetBarCloseTime(i));

                    double price = GetAppliedPrice(series, i);
                    prices.Add(price);
                    normalArray.Add(price); 
                }

                // Computes the whole history in one call from the price list, with a window of
                // normalizePeriod and lag, writing into array. The last two arguments are passed
                // as null.
                SeriesMath.CalculateAutocorrelation(prices, 0, prices.Count, normalizePeriod, lag, array, null, null); 

                // SetSeries takes one list per output line here, so the single result list is
                // wrapped.
                List<List<double>> lineArray = new List<List<double>>();
                lineArray.Add(array);
                this.SetSeries(lineArray, openTimes, closeTimes);
                normalizedDataSeries = normalArray;
                priceArray.LastValue = 0;
            }
               
            base.OnLoadingAccomplished(sender); 
        }
    }
}

namespace Indicators
{
    /// <summary>
    /// Indicator whose single line is, for time-based data, (value 1 − value 0) / (value 2 − value
    /// 3) of each bar, read as last, open, max and low. Other data types give 0 for every bar.
    /// </summary>
    class NormalizedRangeIndicator : AbstractIndicator
    {
        public override string ToString()
        {
            return "lta008" + this.GetSignature();
        }

        public override string Description
        {
            get
            {
                return "lta009";
            }
        }

        public override int GetSeriesStyle(int indexSeries)
        {
            // Every series index uses style 5.
            return 5;
        }

        public override string Name
        {
            get
            {
                return "lta045";
            }
        }

        public override bool PlaceInNewWindow
        {
            get
            {
                return true;
            }
        }

        public override bool CheckSettings(ICloneable settings)
        {
            return settings is ProviderSettings;
        }

        public override ICloneable Settings
        {
            get
            {
                // ProviderSettings carries only the cloned data provider and the signature,
                // because this indicator has no numeric parameters.
                ProviderSettings obj = new ProviderSettings(); 
                obj.setDataProviderName((SeriesObject)this.SourceSeries[0].Clone());
                obj.setSignature(this.Signature); 
                return obj;
            }
            set
            {
                ProviderSettings s = value as ProviderSettings;  
                if (s != null)
                {
                    lock (this)
                    {
                        this.SetDataProvider(0, s.getDataProviderName());
                        this.Signature = s.getSignature(); 
                    }
                    this.Recalculate(); 
                }
            }
        }

        internal NormalizedRangeIndicator(IDataCacheAccessControl sourceDataCache) : base(1, sourceDataCache)
        {
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                IDataCacheAccessProvider series = (IDataCacheAccessProvider)CheckDataProvider(sender, "lta007");
                int pos = sender.SeriesLength - 1;

                // Only time-based data has the four per-bar values the formula reads, so other
                // data types get 0.
                if (series.DataType == DataType.Time)
                {
                    double openPricePoint = series.GetSeriesValue(pos, 0); 
                    double lastPricePoint = series.GetSeriesValue(pos, 1);  
                    double maxPricePoint = series.GetSeriesValue(pos, 2);  
                    double lowPricePoint = series.GetSeriesValue(pos, 3);   

                    // Example: open 10, last 12, max 13, low 9 gives 2 / 4 = 0.5. If max equals
                    // low, double division gives infinity, or NaN when last also equals open.
                    SetData(pos, 0, (lastPricePoint - openPricePoint) / (maxPricePoint - lowPricePoint)); 
                }
                else
                {
                    SetData(pos, 0, 0); 
                }
            }
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider series = (IDataCacheAccessProvider)CheckDataProvider(sender, "lta007");
                int n = sender.SeriesLength;

                List<long> openTimes = new List<long>(n);
                List<long> closeTimes = new List<long>(n);
                List<double> array = new List<double>(n);

                // The bulk path applies the same formula and the same data-type split as
                // OnNewSeriesData, so history and live bars agree.
                if (series.DataType == DataType.Time)
                {
                    for (int i = 0; i < n; i++)
                    {
                        openTimes.Add(sender.GetBarOpenTime(i));
                        closeTimes.Add(sender.GetBarCloseTime(i));
                        double openPricePoint = series.GetSeriesValue(i, 0);
                        double lastPricePoint = series.GetSeriesValue(i, 1);
                        double maxPricePoint = series.GetSeriesValue(i, 2);
                        double lowPricePoint = series.GetSeriesValue(i, 3);
                        array.Add((lastPricePoint - openPricePoint) / (maxPricePoint - lowPricePoint)); 
                    }
                }
                else
                {
                    for (int i = 0; i < n; i++)
                    {
                        openTimes.Add(sender.GetBarOpenTime(i));
                        closeTimes.Add(sender.GetBarCloseTime(i));
                        array.Add(0); 
                    }
                }

                // Unlike ValueSeriesIndicator, this passes the flat value list directly rather
                // than a list of lines.
                this.SetSeries(array, openTimes, closeTimes);
            }

            base.OnLoadingAccomplished(sender);
        }
    }
}
