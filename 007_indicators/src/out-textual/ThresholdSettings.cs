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
        private int compare_threshold;
        private int length;
        private double step;
        private double shift;

        public ThresholdSettings() { }

        public override object Clone()
        {
            ThresholdSettings NIL = new ThresholdSettings();
            NIL.shift = shift;
            NIL.step = step;
            NIL.length = length;
            NIL.compare_threshold = compare_threshold;
            NIL.DataProvider = DataProvider == null ? null : (interfaces.SeriesObject) DataProvider.Clone();
            NIL.Signature = Signature;
            return NIL;
        }
    }

    [TabPage("lta001", "lta001")]
    [Settings("lta051", typeof(DualSeriesSettings))]
    [ClassConverter("lta051", typeof(DualSeriesSettings))]
    class DualSeriesSettings : interfaces.settings.DoubleSeriesSettings
    {
        private int step;
        private int length;

        public override object Clone()
        {
            DualSeriesSettings NIL = new DualSeriesSettings();
            NIL.DataProvider = DataProvider == null ? null : (interfaces.SeriesObject) DataProvider.Clone();
            NIL.DataProviderSecond = DataProviderSecond == null ? null : (interfaces.SeriesObject) DataProviderSecond.Clone();
            NIL.Signature = Signature;
            NIL.step = step;
            NIL.length = length;
            NIL.compare_threshold = compare_threshold;
            return NIL;
        }
        private int compare_threshold = 5;

        public DualSeriesSettings() { }
    }

    [ClassConverter("lta056", typeof(BarRangeSettings))]
    [TabPage("lta001", "lta001")]
    [Settings("lta056", typeof(BarRangeSettings))]
    class BarRangeSettings : interfaces.settings.SingleSerieSettings
    {
        private int step;
        private int length;
        private int first_bar;
        private int last_bar;

        public BarRangeSettings() { }

        public override object Clone()
        {
            BarRangeSettings NIL = new BarRangeSettings();
            NIL.step = step;
            NIL.length = length;
            NIL.first_bar = first_bar;
            NIL.last_bar = last_bar;
            NIL.DataProvider = DataProvider == null ? null : (interfaces.SeriesObject) DataProvider.Clone();
            NIL.Signature = Signature;
            return NIL;
        }
    }

    [ClassConverter("lta059", typeof(OscillatorSettings))]
    [TabPage("lta001", "lta001")]
    [Settings("lta059", typeof(OscillatorSettings))]
    class OscillatorSettings : interfaces.settings.SingleSettings
    {
        private int shift;
        private int step;
        private int length;

        public OscillatorSettings() { }

        public override object Clone()
        {
            OscillatorSettings NIL = new OscillatorSettings();
            NIL.length = length;
            NIL.step = step;
            NIL.shift = shift;
            NIL.DataProvider = DataProvider == null ? null : (interfaces.SeriesObject) DataProvider.Clone();
            NIL.Signature = Signature;
            return NIL;
        }
    }
}
