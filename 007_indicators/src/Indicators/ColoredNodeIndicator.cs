/*
 * Derives two histogram series from a three-series source indicator and colors each bar by whether
 * its value rose or fell. Series 0 is the absolute gap between source series 0 and 1, and series 1
 * is the negated absolute gap between source series 1 and 2. Each is read at an offset given by
 * this indicator's own shift for that series. OnLoadingAccomplished rebuilds both series and both
 * color arrays from the full history, while OnNextBar appends a placeholder color that
 * OnNewSeriesData overwrites for the newest bar. Each data handler forwards the event to the
 * source indicator before reading its values.
 */
using System;
using System.Collections.Generic;
using interfaces;
using System.Drawing;
using core.components;
using core.utils;
using interfaces.settings;



namespace Indicators
{
    class ColoredNodeIndicator : ExtendedAbstractIndicator
    {
        /// <summary>
        /// Node colors for series 0, one entry per unshifted bar; the whole array is replaced on
        /// each full load.
        /// </summary>
        private IColorArray otherindicatorColors;
        private IColorArray longindicatorColors;
        /// <summary>
        /// Supplies all input values; it must be updated before this indicator reads from it, or
        /// stale values would be used.
        /// </summary>
        private TripleSeriesIndicator sourceIndicator;

        /// <summary>
        /// A null argument fails the type test, so only real StyleSettings2 instances pass.
        /// </summary>
        public override bool CheckSettings(ICloneable settings)
        {
            return settings is StyleSettings2;
        }

        public override ICloneable Settings
        {
            get
            {
                // Each source series contributes a method, period and shift triple, in source
                // order 0, 1, 2; the data provider is stored as a clone of the first source
                // series.
                StyleSettings2 s= new StyleSettings2();              
                s.setDataProviderName((SeriesObject)(SourceSeries[0]).Clone());
                s.setSignature(this.Signature);
                s.setMinShortLenght(this.sourceIndicator.Method1);
                s.setMaxShortLenght(this.sourceIndicator.Period1);
                s.setShortShift(this.sourceIndicator.GetShift(0));              
                s.setMinLongLenght(this.sourceIndicator.Method2);
                s.setMaxLongLenght(this.sourceIndicator.Period2);
                s.setLongShift(this.sourceIndicator.GetShift(1));
                s.setMinMomentumLenght(this.sourceIndicator.Method3);
                s.setMaxMomentumLenght(this.sourceIndicator.Period3);
                s.setMomentumShift(this.sourceIndicator.GetShift(2));
                s.COLOR_I = colorI;
                s.COLOR_D = colorD;
                s.COLOR_I2 = colorI2;
                s.COLOR_D2 = colorD2;
                return s;
            }
            set
            {

                // Any other settings type, or null, is ignored without error.
                StyleSettings2 s = value as StyleSettings2;
                if (s != null)
                {
                    lock (this)
                    {
                        // All updates happen under the lock so a concurrent data event never sees
                        // a half-applied mix of old and new periods.
                        this.SetDataProvider(0, s.getDataProviderName());
                        this.Signature = s.getSignature();
                        this.sourceIndicator.Method1 = s.getMinShortLenght();
                        this.sourceIndicator.Period1 = s.getMaxShortLenght();
                        this.sourceIndicator.SetShift(0, s.getShortShift());
                        this.sourceIndicator.Method2 = s.getMinLongLenght();
                        this.sourceIndicator.Period2 = s.getMaxLongLenght();
                        this.sourceIndicator.SetShift(1, s.getLongShift());
                        this.sourceIndicator.Method3 = s.getMinMomentumLenght();
                        this.sourceIndicator.Period3 = s.getMaxMomentumLenght();
                        this.sourceIndicator.SetShift(2, s.getMomentumShift());
                        // Each output uses the smaller shift of the two source series it combines,
                        // so series 0 takes sources 0 and 1 and series 1 takes sources 1 and 2;
                        // with shifts 5, 3 and 7 both outputs get shift 3.
                        this.SetShift(0, Math.Min(s.getShortShift(), s.getLongShift()));
                        this.SetShift(1, Math.Min(s.getLongShift(), s.getMomentumShift()));
                        
                        colorI = s.COLOR_I;                        
                        colorD = s.COLOR_D;
                        colorI2 = s.COLOR_I2;
                        colorD2 = s.COLOR_D2;
                    }

                    // Runs after the lock is released, so the new parameters take effect across
                    // the whole history.
                    this.Recalculate();
                }
            }
        }



        public override void SetDataProviderRaw(int index, SeriesObject newSeries)
        {            
            // The source gets the raw setter so it follows the same series without its own
            // provider handling; the base then performs the usual assignment.
            sourceIndicator.SetDataProviderRaw(index, newSeries);
            base.SetDataProviderRaw(index, newSeries);
        }

        public override void SetDataProvider(int index, SeriesObject newSeries)
        {             
            sourceIndicator.SetDataProviderRaw(index, newSeries);
            base.SetDataProvider(index, newSeries);
        }

        public override string ToString()
        {
            // Label made of the three source periods joined by a fixed text piece, followed by the
            // signature.
            return TextStore.ReadText4042x12() + sourceIndicator.Period1 + TextStore.ReadText4448x2() +
                    sourceIndicator.Period2 + TextStore.ReadText4448x2() + sourceIndicator.Period3 + GetSignature();
        }

        public override string Description
        {
            get
            {
                return TextStore.ReadText3978x52();
            }
        }

        public override string GetSeriesDescr(int indexSeries)
        {
            if (indexSeries == 0)
                return TextStore.ReadText3830x10();
            else
                if (indexSeries == 1)
                    return TextStore.ReadText3654x12();
                else
                    return "";
        }

        public override string GetSeriesName(int indexSeries)
        {
            if (indexSeries == 0)
                return TextStore.ReadText3830x10();
            else
                if (indexSeries == 1)
                    return TextStore.ReadText3654x12();
                else
                    return "";
        }

        public override string GetSeriesShortName(int indexSeries)
        {
            if (indexSeries == 0)
                return TextStore.ReadText3830x10();
            else
                if (indexSeries == 1)
                    return TextStore.getShortName();
                else
                    return "";
        }

        public override int GetSeriesStyle(int indexSeries)
        {
            // Both outputs draw as histograms, whatever the index.
            return (int)SeriesStyle.Histogram;
        }
        public override Color GetSeriesColor(int indexSeries)
        {
            if (indexSeries == 0)
                return Color.LimeGreen;
            else
                if (indexSeries == 1)
                    return Color.Red;
                else
                    return base.GetSeriesColor(indexSeries);
        }

        public override string Name
        {
            get
            {
                return TextStore.getName();
            }
        }

        public override bool PlaceInNewWindow
        {
            get
            {
                return true;
            }
        }
        public override Color GetSeriesNodeColor(int indexDateTime, int indexSeries)
        {
            // The color arrays are indexed by unshifted bar, so the series shift is subtracted;
            // with shift 3, display index 12 reads color 9.
            if (indexSeries == 0)
                return otherindicatorColors[indexDateTime - GetShift(indexSeries)];
            else
                if (indexSeries == 1)
                    return longindicatorColors[indexDateTime - GetShift(indexSeries)];
                else
                    return base.GetSeriesNodeColor(indexDateTime, indexSeries);
        }

        public override bool UseColoredNodes
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Rising and falling colors for series 0 (I, D) and series 1 (I2, D2); the Settings setter
        /// overwrites them.
        /// </summary>
        private Color colorI = Color.Green;
        private Color colorD = Color.Red;
        private Color colorI2 = Color.Green;
        private Color colorD2 = Color.Red;

        /// <summary>
        /// The base is created with two output series; both color arrays start empty with the
        /// maximum series capacity.
        /// </summary>
        internal ColoredNodeIndicator(IDataCacheAccessControl dataControl):base(2, dataControl)
        {
            sourceIndicator = new TripleSeriesIndicator(dataControl);
            otherindicatorColors =(IColorArray)Helper.CreateArray(typeof(Color), core.Const.MAX_SERIES_CAPACITY, false);
            longindicatorColors = (IColorArray)Helper.CreateArray(typeof(Color), core.Const.MAX_SERIES_CAPACITY, false);
        }

       
        protected override int[] CreateShifts()
        {

            // Defaults until the Settings setter replaces them with values derived from the source
            // shifts.
            return new int[] { 5, 3 };
        }
        public override void OnNextBar(IDataCacheAccessProvider sender)
        {              
           // A transparent placeholder keeps each color array one entry per bar; OnNewSeriesData
           // later overwrites it through LastValue.
           sourceIndicator.OnNextBar(sender);
           otherindicatorColors.Add(Color.Transparent);
           longindicatorColors.Add(Color.Transparent);                  
        
           base.OnNextBar(sender);
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                // Validates the sender; the update runs under the same lock as the Settings
                // setter.
                CheckDataProvider(sender, TextStore.ReadText2814x30());
                int lastIndex = SeriesLength - 1;                
                // The source must process the new data first so the reads below see the current
                // bar.
                sourceIndicator.OnNewSeriesData(sender, timePoint);             
                
                int shift = GetShift(0);
                double valueO = sourceIndicator.GetSeriesValue(lastIndex + shift, 0);
                double valueD = sourceIndicator.GetSeriesValue(lastIndex + shift, 1);
                double courentP = Math.Abs(valueO - valueD);
                // The previous value comes from this indicator's own series and is read before the
                // new bar is stored.
                double lastP = GetSeriesValue(lastIndex + shift - 1, 0);
                SetData(lastIndex, 0, courentP);

                shift = GetShift(1);
                valueD = sourceIndicator.GetSeriesValue(lastIndex + shift, 1);
                double valueC = sourceIndicator.GetSeriesValue(lastIndex + shift, 2);
                // Negation makes series 1 hang below zero, so a wider gap gives a smaller value.
                double valueDC = -Math.Abs(valueD - valueC);
                double lastValueDC = GetSeriesValue(lastIndex + shift - 1, 1);
                SetData(lastIndex, 1, valueDC);

                // Example: a gap of 0.30 against a previous 0.25 gives colorI. On a tie, the entry
                // at Count-2, the color before the placeholder, is repeated; this needs at least
                // two entries.
                if (courentP > lastP)                
                    otherindicatorColors.LastValue = colorI;
                else
                    if (courentP < lastP)                    
                        otherindicatorColors.LastValue = colorD;
                    else
                        otherindicatorColors.LastValue = otherindicatorColors[otherindicatorColors.Count - 2];

                // The comparison is reversed because the values are negated: -0.4 against -0.3
                // means the gap widened and gives colorI2.
                if (valueDC < lastValueDC)
                    longindicatorColors.LastValue = colorI2;
                else
                    if (valueDC > lastValueDC)
                        longindicatorColors.LastValue = colorD2;
                    else
                        longindicatorColors.LastValue = longindicatorColors[longindicatorColors.Count - 2];                             
            }
            // Base notification runs outside the lock, after both series and colors are updated.
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                // The bar count comes from the sender; open and close times come from the provider
                // that CheckDataProvider returns.
                int length = sender.SeriesLength;

                IDataCacheAccessProvider longindicator = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());

                List<long> seriesOpenTimes = new List<long>(length);
                List<long> seriesCloseTimes = new List<long>(length);
                List<double> valuesO_D = new List<double>(length);
                List<double> valuesDC = new List<double>(length);

                // The source is fully reloaded first so every index read in the loop below holds a
                // computed value.
                sourceIndicator.OnLoadingStart(sender);
                sourceIndicator.OnLoadingAccomplished(sender);
                
                int shiftS = GetShift(0);
                int shiftL = GetShift(1);
                
                // These locals shadow the fields, so the arrays readers use stay unchanged until
                // the rebuild is complete.
                IColorArray otherindicatorColors = (IColorArray)Helper.CreateArray(typeof(Color), core.Const.MAX_SERIES_CAPACITY, false);
                IColorArray longindicatorColors = (IColorArray)Helper.CreateArray(typeof(Color), core.Const.MAX_SERIES_CAPACITY, false);

                for (int i = 0; i < length; i++)
                {                 
                    seriesOpenTimes.Add(longindicator.GetBarOpenTime(i));
                    seriesCloseTimes.Add(longindicator.GetBarCloseTime(i));

                    double valueO = sourceIndicator.GetSeriesValue(i + shiftS, 0);
                    double valueD = sourceIndicator.GetSeriesValue(i + shiftS, 1);
                    double value = Math.Abs(valueO - valueD);
                    valuesO_D.Add(value);

                    valueD = sourceIndicator.GetSeriesValue(i + shiftL, 1);
                    double valueC = sourceIndicator.GetSeriesValue(i + shiftL, 2);
                    double valueX = -Math.Abs(valueD - valueC);
                    valuesDC.Add(valueX);

                    // Bars 0 and 1 get the rising colors without comparison. From bar 2 on, each
                    // value is compared with the one before it. For example, values 0.2, 0.3, 0.3
                    // and 0.1 give colorI, colorI, colorI (repeated on the tie) and colorD.
                    if (i > 1)
                    {
                        double lastValue = valuesO_D[i - 1];
                        if (value > lastValue)
                            otherindicatorColors.Add(colorI);
                        else
                            if (value < lastValue)
                                otherindicatorColors.Add(colorD);
                            else
                                otherindicatorColors.Add(otherindicatorColors[otherindicatorColors.Count - 1]);

                        lastValue = valuesDC[i - 1];
                        if (valueX < lastValue)
                            longindicatorColors.Add(colorI2);
                        else
                            if (valueX > lastValue)
                                longindicatorColors.Add(colorD2);
                            else
                                longindicatorColors.Add(longindicatorColors[longindicatorColors.Count - 1]);
                    }
                    else
                    {
                        otherindicatorColors.Add(colorI);
                        longindicatorColors.Add(colorI2);
                    }
                }
                // The list order must match the series indices: O-D gaps are series 0 and D-C gaps
                // are series 1.
                List<List<double>> newSeries = new List<List<double>>();
                newSeries.Add(valuesO_D);
                newSeries.Add(valuesDC);

                SetSeries(newSeries, seriesOpenTimes, seriesCloseTimes);

                // The new arrays are swapped in only after SetSeries, so colors and values match
                // the same bar count.
                this.otherindicatorColors = otherindicatorColors;
                this.longindicatorColors = longindicatorColors;
            }
            // The base is notified after the lock is released, once both series and both color
            // arrays are in place.
            base.OnLoadingAccomplished(sender);
        }
    }
}
