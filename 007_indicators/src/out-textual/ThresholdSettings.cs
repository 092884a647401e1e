/*
 * Declares four settings classes for indicators. Each holds private numeric parameters on top of
 * the data provider and signature kept by its base class. Every Clone builds a new instance,
 * copies each private field and the signature, and replaces each data provider with its own Clone
 * result, keeping null as null. Parameters are exposed as paired getter and setter methods that
 * share one XmlValueCoverter key, with 1 on the getter and 2 on the setter. The
 * LocalizedDisplayName numbers run from 10 upward within each class.
 */
using core.components;
using core.utils;
using interfaces;
using controls.settings;
using utils.settings;
namespace Indicators
{
    [ClassConverter("lta037", typeof(ThresholdSettings))]
    [TabPage("lta001", "lta001")]
    [Settings("lta037", typeof(ThresholdSettings))]
    class ThresholdSettings : interfaces.settings.SingleSettings
    {
        /// <summary>
        /// Of the four fields, only length has accessors here; compare_threshold, step and shift
        /// are carried only through Clone.
        /// </summary>
        private int compare_threshold;
        private int length;
        private double step;
        private double shift;

        public ThresholdSettings() { }

        public override object Clone()
        {
            // All four fields are copied, so a clone keeps the values that have no accessor in
            // this class as well.
            ThresholdSettings NIL = new ThresholdSettings();
            NIL.shift = shift;
            NIL.step = step;
            NIL.length = length;
            NIL.compare_threshold = compare_threshold;
            NIL.DataProvider = DataProvider == null ? null : (interfaces.SeriesObject) DataProvider.Clone();
            NIL.Signature = Signature;
            return NIL;
        }

        /// <summary>
        /// The period maps to the private length field, not to a field named period.
        /// </summary>
        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int GetPeriod() { return length; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void SetPeriod(int value) { length = value; }
    }

    [TabPage("lta001", "lta001")]
    [Settings("lta051", typeof(DualSeriesSettings))]
    [ClassConverter("lta051", typeof(DualSeriesSettings))]
    class DualSeriesSettings : interfaces.settings.DoubleSeriesSettings
    {
        private int firstShift;
        private int secondShift;

        /// <summary>
        /// Both providers, the first and the second, are cloned independently; either one may be
        /// null without affecting the other.
        /// </summary>
        public override object Clone()
        {
            DualSeriesSettings NIL = new DualSeriesSettings();
            NIL.DataProvider = DataProvider == null ? null : (interfaces.SeriesObject) DataProvider.Clone();
            NIL.DataProviderSecond = DataProviderSecond == null ? null : (interfaces.SeriesObject) DataProviderSecond.Clone();
            NIL.Signature = Signature;
            NIL.firstShift = firstShift;
            NIL.secondShift = secondShift;
            NIL.period = period;
            return NIL;
        }
        /// <summary>
        /// The default period is 5 for new instances; the other two shifts start at 0.
        /// </summary>
        private int period = 5;

        public DualSeriesSettings() { }

        /// <summary>
        /// Each parameter uses a pair of same-named overloads: the no-argument form reads and the
        /// one-argument form writes, and the XmlValueCoverter tag, 1 or 2, tells them apart.
        /// </summary>
        [LocalizedDisplayName(10, "ind.firstShift")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.firstShift", typeof(int), 1)]
        public int FirstShift() { return firstShift; }

        [XmlValueCoverter("ind.firstShift", typeof(int), 2)]
        public void FirstShift(int value) { firstShift = value; }

        [LocalizedDisplayName(11, "ind.secondShift")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.secondShift", typeof(int), 1)]
        public int SecondShift() { return secondShift; }

        [XmlValueCoverter("ind.secondShift", typeof(int), 2)]
        public void SecondShift(int value) { secondShift = value; }

        [LocalizedDisplayName(12, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int Period() { return period; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void Period(int value) { period = value; }
    }

    [ClassConverter("lta056", typeof(BarRangeSettings))]
    [TabPage("lta001", "lta001")]
    [Settings("lta056", typeof(BarRangeSettings))]
    class BarRangeSettings : interfaces.settings.SingleSerieSettings
    {
        /// <summary>
        /// Four integer parameters with no initialisers, so each starts at 0 until set.
        /// </summary>
        private int period;
        private int maMethod;
        private int signalPeriod;
        private int signalMethod;

        public BarRangeSettings() { }

        public override object Clone()
        {
            // A copy takes all four integers plus a cloned provider and the shared signature.
            BarRangeSettings NIL = new BarRangeSettings();
            NIL.period = period;
            NIL.maMethod = maMethod;
            NIL.signalPeriod = signalPeriod;
            NIL.signalMethod = signalMethod;
            NIL.DataProvider = DataProvider == null ? null : (interfaces.SeriesObject) DataProvider.Clone();
            NIL.Signature = Signature;
            return NIL;
        }

        [LocalizedDisplayName(10, "ind.period")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.period", typeof(int), 1)]
        public int Period() { return period; }

        [XmlValueCoverter("ind.period", typeof(int), 2)]
        public void Period(int value) { period = value; }

        /// <summary>
        /// The method is stored as a plain integer; no range is checked on write.
        /// </summary>
        [LocalizedDisplayName(11, "ind.maMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.maMethod", typeof(int), 1)]
        public int MaMethod() { return maMethod; }

        [XmlValueCoverter("ind.maMethod", typeof(int), 2)]
        public void MaMethod(int value) { maMethod = value; }

        /// <summary>
        /// The signal period and signal method are kept separate from the main period and method,
        /// so each pair can differ.
        /// </summary>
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

    [ClassConverter("lta059", typeof(OscillatorSettings))]
    [TabPage("lta001", "lta001")]
    [Settings("lta059", typeof(OscillatorSettings))]
    class OscillatorSettings : interfaces.settings.SingleSettings
    {
        /// <summary>
        /// Three integers that start at 0.
        /// </summary>
        private int maMethod;
        private int emaPeriod;
        private int sumPeriod;

        public OscillatorSettings() { }

        public override object Clone()
        {
            // Fields are copied in reverse declaration order; the order has no effect because each
            // assignment is independent.
            OscillatorSettings NIL = new OscillatorSettings();
            NIL.sumPeriod = sumPeriod;
            NIL.emaPeriod = emaPeriod;
            NIL.maMethod = maMethod;
            NIL.DataProvider = DataProvider == null ? null : (interfaces.SeriesObject) DataProvider.Clone();
            NIL.Signature = Signature;
            return NIL;
        }

        /// <summary>
        /// Display number 10 puts sumPeriod first in this class, even though it is declared last.
        /// </summary>
        [LocalizedDisplayName(10, "ind.sumPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.sumPeriod", typeof(int), 1)]
        public int SumPeriod() { return sumPeriod; }

        [XmlValueCoverter("ind.sumPeriod", typeof(int), 2)]
        public void SumPeriod(int value) { sumPeriod = value; }

        [LocalizedDisplayName(11, "ind.emaPeriod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.emaPeriod", typeof(int), 1)]
        public int EmaPeriod() { return emaPeriod; }

        [XmlValueCoverter("ind.emaPeriod", typeof(int), 2)]
        public void EmaPeriod(int value) { emaPeriod = value; }

        /// <summary>
        /// The method setting is numbered 12 here, after both periods, unlike BarRangeSettings
        /// where it is 11.
        /// </summary>
        [LocalizedDisplayName(12, "ind.maMethod")]
        [LocalizedCategory(2, "lta001")]
        [XmlValueCoverter("ind.maMethod", typeof(int), 1)]
        public int MaMethod() { return maMethod; }

        [XmlValueCoverter("ind.maMethod", typeof(int), 2)]
        public void MaMethod(int value) { maMethod = value; }
    }
}
