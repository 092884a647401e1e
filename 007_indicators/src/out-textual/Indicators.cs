/*
 * Computes a moving average of one source series as a single output series and keeps it current as
 * bars arrive. StepShiftSettings holds the same two integers (step and shift) as a standalone
 * settings object. In the indicator, OnLoadingAccomplished computes the whole history in one pass
 * and stores a rolling buffer in values_reverser. After that, OnNextBar appends a placeholder to
 * the buffer and OnNewSeriesData fills it in and recomputes only the newest point. Step and shift
 * enter and leave through the Settings property as a SmoothingSettings snapshot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using core.components;
using core.utils;
using controls.settings;
using utils.settings;
namespace Indicators
{
    [ClassConverter("lta014", typeof(StepShiftSettings))]
    [TabPage("lta001", "lta001")]
    [Settings("lta014", typeof(StepShiftSettings))]
    class StepShiftSettings : interfaces.settings.SingleSettings
    {
        private int step;
        private int shift;

        public StepShiftSettings() { }

        /// <summary>
        /// Builds an independent copy: the data provider is duplicated through its own Clone, or
        /// stays null, so edits to the copy's provider do not reach this instance.
        /// </summary>
        public override object Clone()
        {
            StepShiftSettings graphicalObject = new StepShiftSettings();
            graphicalObject.DataProvider = DataProvider == null ? null : (interfaces.SeriesObject) DataProvider.Clone();
            graphicalObject.Signature = Signature;
            graphicalObject.step = step;
            graphicalObject.shift = shift;
            return graphicalObject;
        }

        /// <summary>
        /// Exposes the private step field under this name; the getter and setter share one
        /// XmlValueCoverter key, tagged 1 and 2 respectively.
        /// </summary>
        [LocalizedDisplayName(10, "ind.sourceMode")]
        [LocalizedCategory(2, "lta001")]
        public int LevelType
        {
            [XmlValueCoverter("ind.sourceMode", typeof(int), 1)]
            get { return step; }
            [XmlValueCoverter("ind.sourceMode", typeof(int), 2)]
            set { step = value; }
        }

        /// <summary>
        /// Exposes the private shift field; the name differs from the field, so code reading
        /// LevelCount gets shift.
        /// </summary>
        [LocalizedDisplayName(11, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        public int LevelCount
        {
            [XmlValueCoverter("ind.period", typeof(int), 1)]
            get { return shift; }
            [XmlValueCoverter("ind.period", typeof(int), 2)]
            set { shift = value; }
        }
    }

    partial class MovingAverageIndicator : AbstractIndicator
    {
        private int step;
        /// <summary>
        /// Rolling input buffer, assigned only at the end of OnLoadingAccomplished, so OnNextBar
        /// and OnNewSeriesData rely on loading having finished first.
        /// </summary>
        private IDoubleArray values_reverser;

        public override bool CheckSettings(ICloneable settings)
        {
            return settings is SmoothingSettings;
        }

        /// <summary>
        /// The getter returns a fresh SmoothingSettings holding a clone of source series 0, the
        /// signature, step and shift. The setter ignores any value that is not SmoothingSettings.
        /// </summary>
        public override System.ICloneable Settings
        {
            get
            {
                SmoothingSettings get_settings_result = new SmoothingSettings();

                get_settings_result.setDataProviderName((interfaces.SeriesObject)SourceSeries[0].Clone());

                get_settings_result.setSignature(this.Signature);

                get_settings_result.SetStep(this.step);

                get_settings_result.SetShift(this.shift);

                return get_settings_result;
            }

            set
            {
                SmoothingSettings settings = value as SmoothingSettings;

                if (settings != null)
                {
                    // Fields are swapped under the same lock the data handlers take, so a
                    // calculation never sees a new step with an old shift. Recalculate runs after
                    // the lock is released.
                    lock (this)
                    {
                        SetDataProvider(0, settings.getDataProviderName());

                        this.Signature = settings.getSignature();

                        step = settings.GetStep();

                        shift = settings.GetShift();
                    }

                    Recalculate();
                }
            }
        }

        public override string ToString()
        {
            // With shift 8, the text is the label, then "8", then the signature.
            return TextStore.ReadLabel() + shift + GetSignature();
        }

        public override string Description
        {
            get
            {
                return TextStore.ReadText5464x48();
            }
        }

        public override string Name
        {
            get
            {
                return TextStore.ReadName();
            }
        }

        public override bool PlaceInNewWindow
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Series 0 uses the base colour; every other index is drawn DimGray.
        /// </summary>
        public override Color GetSeriesColor(int indexSeries)
        {
            if (indexSeries == 0)
            {
                return base.GetSeriesColor(indexSeries);
            }
            return Color.DimGray;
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
        /// Period used by both calculation paths; defaults to 8 until settings replace it.
        /// </summary>
        private int shift = 8;

        internal MovingAverageIndicator(interfaces.IDataCacheAccessControl data_cache_access_control) 
            : base(1, data_cache_access_control)
        {
            // One output series of maximum capacity, seeded with a last value of 0 before it is
            // registered.
            IDoubleArray values = (IDoubleArray)Helper.CreateArray(typeof(double), core.Const.MAX_SERIES_CAPACITY, true);
            values.LastValue = 0;
            AddSeries(values);
            Configure(8);
        }

        public override void OnNewSeriesData(interfaces.IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                interfaces.IDataCacheAccessProvider source = (interfaces.IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());
                SourceSeries[0].getSeriesIndex();
                // Recomputes only the newest bar: for a source of 100 bars, index is 99 and the
                // previous output is read from 98.
                int index = sender.SeriesLength - 1;
                double value = BARS(source, index);
                // Overwrites the placeholder that OnNextBar appended with the current bar's value.
                values_reverser.LastValue = value;
                double previous_value = SeriesMath.GetValue(this, 0, index - 1);
                // Evaluates the average at the buffer's last position, passing the previous output
                // value along with period and step.
                double result = SeriesMath.MovingAverage(values_reverser, values_reverser.Count - 1, shift, step, previous_value);
                SetData(index, 0, result);
            }
            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnNextBar(interfaces.IDataCacheAccessProvider sender)
        {
            // Reserves a NaN slot for the new bar; OnNewSeriesData replaces it once the bar has
            // data.
            values_reverser.Add(double.NaN);
            base.OnNextBar(sender);
        }

        public override void OnLoadingAccomplished(interfaces.IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                interfaces.IDataCacheAccessProvider source = (interfaces.IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());
                int length = source.SeriesLength;
                System.Collections.Generic.List<long> open_time = new System.Collections.Generic.List<long>(length);
                System.Collections.Generic.List<long> close_time = new System.Collections.Generic.List<long>(length);
                System.Collections.Generic.List<double> res_series = new System.Collections.Generic.List<double>(length);
                // Buffer created with capacity equal to shift; it receives every source value and
                // is kept afterwards for incremental updates.
                IDoubleArray series = (IDoubleArray)Helper.CreateArray(typeof(double), shift, false);

                for (int i = 0; i < length; ++i)
                {
                    open_time.Add(source.GetBarOpenTime(i));
                    close_time.Add(source.GetBarCloseTime(i));
                    double val = BARS(source, i);
                    res_series.Add(val);
                    series.Add(val);
                }
                List<double> list = new List<double>(length);
                // Full-history pass over all length values, writing results into list, which
                // becomes the sole output series with matching open and close times.
                SeriesMath.MovingAverage(res_series, 0, length, shift, step, list, null, null);
                var dataset = new List<List<double>>();
                dataset.Add(list);
                SetSeries(dataset, open_time, close_time);
                values_reverser = series;
            }
            base.OnLoadingAccomplished(sender);
        }
    }
}
