/*
 * Computes a three-stage smoothed indicator over one source series. Each stage passes the previous
 * stage's output through SeriesMath.Approximate, and the plotted value is 3 × (stage 1 − stage 2)
 * + stage 3. OnLoadingAccomplished builds the full history and keeps the trailing values of each
 * stage. After that, OnNextBar appends an empty slot per stage and OnNewSeriesData fills that slot
 * from the preceding value. The settings setter and both data handlers lock on the instance while
 * they touch the period and stage fields.
 */
using System;
using System.Collections.Generic;
using core.components;
using interfaces;
using core.utils;
using System.Windows.Forms;
using interfaces.settings;
using utils.settings;
using controls.settings;

namespace Indicators
{
    class TripleEmaIndicator : AbstractIndicator
    {
        int fastEMA;
        int slowEMA = 1;
        /// <summary>
        /// Alias for fastEMA. Setting either one changes the first count passed to every
        /// Approximate call and the number of trailing values kept per stage.
        /// </summary>
        int periodsCountToSkip { get { return fastEMA; } set { fastEMA = value; } }

        /// <summary>
        /// Trailing values of each stage: EMA1 is fed by the source, EMA2 by EMA1 and EMA3 by EMA2.
        /// They are assigned only in OnLoadingAccomplished, so that handler must run before
        /// OnNextBar or OnNewSeriesData.
        /// </summary>
        IDoubleArray EMA1;
        IDoubleArray EMA2;
        IDoubleArray EMA3;


        public override string ToString()
        {
            return lta_i18n.res.ta_lta + periodsCountToSkip + GetSignature();
        }

        public override string Description
        {
            get { return lta_i18n.res.ta_lta_description; }
        }

        public override string Name
        {
            get { return lta_i18n.res.ta_lta_name; }
        }

        public override bool CheckSettings(ICloneable settings)
        {
            return settings is PeriodSettings4;
        }

        public override ICloneable Settings
        {
            get
            {
                PeriodSettings4 a = new PeriodSettings4();
                a.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                a.setSignature(this.Signature);
                // Level1 carries slowEMA and Level4 the period, and the setter reads the same two
                // levels back.
                a.Level1 = this.slowEMA;
                a.Level4 = this.periodsCountToSkip;
                return a;
            }
            set
            {
                PeriodSettings4 str = value as PeriodSettings4;
                if (str != null)
                {
                    lock (this)
                    {
                        this.SetDataProvider(0, str.getDataProviderName());
                        this.Signature = str.getSignature();
                        slowEMA = str.Level1;
                        periodsCountToSkip = str.Level4;
                    }
                    // Recalculate runs after the lock is released, once the provider, signature
                    // and both counts are in place.
                    Recalculate();
                }
            }
        }

        internal TripleEmaIndicator(IDataCacheAccessControl sender)
            : base(1, sender)
        {
            // Default period is 50, while slowEMA keeps its field default of 1.
            periodsCountToSkip = 50;
        }

        /// <summary>
        /// Adds one slot per stage so that LastValue in OnNewSeriesData addresses the new bar and
        /// Count - 2 the bar before it.
        /// </summary>
        public override void OnNextBar(IDataCacheAccessProvider sender)
        {
            // данного показателя на следующем баре не существует
            EMA1.Add(double.NaN);
            EMA2.Add(double.NaN);
            EMA3.Add(double.NaN);

            base.OnNextBar(sender);
        }

        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                IDataCacheAccessProvider dataProvider = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());
                // последний индекс
                int cursorIndex = sender.SeriesLength - 1;

                // индекс, с которого необходимо быть загружено значение из исходника
                int streamIndex = SourceSeries[0].getSeriesIndex();

                // The seed for this bar is the stage's previous value at Count - 2, because Count
                // - 1 is the slot that OnNextBar added.
                double result = SeriesMath.Approximate(EMA1, EMA1.Count - 2);

                EMA1.LastValue = SeriesMath.Approximate(dataProvider, streamIndex, cursorIndex, fastEMA, slowEMA, result);

                result = SeriesMath.Approximate(EMA2, EMA2.Count - 2);

                // Order matters here: stage 2 reads the stage 1 value just written, and stage 3
                // reads the stage 2 value just written.
                EMA2.LastValue = SeriesMath.Approximate(this.EMA1, EMA1.Count - 1, fastEMA, slowEMA, result);

                result = SeriesMath.Approximate(EMA3, EMA3.Count - 2);

                EMA3.LastValue = SeriesMath.Approximate(this.EMA2, EMA2.Count - 1, fastEMA, slowEMA, result);

                // With stage values 10, 8 and 7 this gives 3 × (10 − 8) + 7 = 13.
                SetData(cursorIndex, 3 * (EMA1.LastValue - EMA2.LastValue) + EMA3.LastValue);
            }

            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider dataProvider = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());
                // длина последовательности исходника
                int seriesLength = sender.SeriesLength;

                // индекс, с которого необходимо быть загружено значение из исходника
                int streamIndex = SourceSeries[0].getSeriesIndex();

                List<long>
                    times = new List<long>(seriesLength),
                    sliceEndTimes = new List<long>(seriesLength);

                // These local lists shadow the fields: sourceData receives stage 1, the local EMA1
                // receives stage 2 and the local EMA2 receives stage 3.
                List<double>
                    sourceData = new List<double>(seriesLength),
                    EMA1 = new List<double>(seriesLength),
                    EMA2 = new List<double>(seriesLength);

                SeriesMath.Approximate(dataProvider, streamIndex, 0, seriesLength, fastEMA, slowEMA, sourceData, times, sliceEndTimes);

                // Each later pass starts at index 0 over the whole previous stage and passes null
                // time lists, so only the first pass fills times and sliceEndTimes.
                SeriesMath.Approximate(sourceData, 0, sourceData.Count, fastEMA, slowEMA, EMA1, (List<long>)null, (List<long>)null);

                SeriesMath.Approximate(EMA1, 0, EMA1.Count, fastEMA, slowEMA, EMA2, (List<long>)null, (List<long>)null);

                IDoubleArray
                    resultEMA1 = (IDoubleArray)Helper.CreateArray(typeof(double), fastEMA, false),
                    resultEMA2 = (IDoubleArray)Helper.CreateArray(typeof(double), fastEMA, false),
                    resultEMA3 = (IDoubleArray)Helper.CreateArray(typeof(double), fastEMA, false);

                // Keeps at most fastEMA trailing values. With 120 bars and a period of 50, indices
                // 70 to 119 are copied; with fewer bars than the period, the start is clamped to 0
                // and all bars are copied.
                int i = seriesLength - fastEMA;

                if (i <= 0)
                {
                    i = 0;
                }

                while (i < seriesLength)
                {
                    resultEMA1.Add(sourceData[i]);
                    resultEMA2.Add(EMA1[i]);
                    resultEMA3.Add(EMA2[i++]);
                }

                // Overwrites sourceData in place with the combined value. The loop indexes all
                // three lists up to seriesLength, so each pass must yield one value per bar.
                for (int j = 0; j < seriesLength; j++)
                {
                    sourceData[j] = 3 * (sourceData[j] - EMA1[j]) + EMA2[j];
                }

                // передаем входные данные в вычислитель показателя
                SetSeries(sourceData, times, sliceEndTimes);

                // The stage fields are swapped in only after the output series is set, and still
                // inside the lock.
                this.EMA1 = resultEMA1;
                this.EMA2 = resultEMA2;
                this.EMA3 = resultEMA3;
            }
            base.OnLoadingAccomplished(sender);
        }



    }
    [TabPage("lta001", "lta001")]
    [Settings("lta031", typeof(SeriesSettings))]
    [ClassConverter("lta031", typeof(SeriesSettings))]
    class SeriesSettings : SingleSerieSettings
    {
        /// <summary>
        /// A single integer exposed through GetRetroInterval and SetRetroInterval, defaulting to 0.
        /// </summary>
        private int token = 0;
        public override object Clone()
        {
            SeriesSettings dc =new SeriesSettings();
            // The provider is cloned rather than shared, and a null provider stays null.
            dc.DataProvider = this.DataProvider != null ? (SeriesObject)this.DataProvider.Clone() : null;
            dc.Signature = this.Signature;
            dc.token = this.token;
            return dc;
        }

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int GetRetroInterval() { return token; }

        /// <summary>
        /// Uses the getter's key, with index 2 where the getter uses 1.
        /// </summary>
        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void SetRetroInterval(int value) { token = value; }
    }
}
