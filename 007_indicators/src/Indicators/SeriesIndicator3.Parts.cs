using interfaces;

namespace Indicators {
    internal partial class SeriesIndicator3 {
        /// <summary>
        /// Money flow index at the bar: the money flow (typical price times volume) of the bars of the
        /// period whose typical price rose, against the whole money flow, in percent.
        /// </summary>
        private double agh(IDataCacheAccessProvider dataProvider, int bar) {
            if (this.period < 1 || bar - this.period < 0)
                return double.NaN;
            double positive = 0, negative = 0;
            double previous = SeriesMath.ov(dataProvider, bar - this.period);
            for (int i = bar - this.period + 1; i <= bar; i++) {
                double typical = SeriesMath.ov(dataProvider, i);
                double flow = typical * SeriesMath.Volume(dataProvider, i);
                if (typical > previous)
                    positive += flow;
                else if (typical < previous)
                    negative += flow;
                previous = typical;
            }
            if (double.IsNaN(positive + negative))
                return double.NaN;
            if (negative == 0)
                return positive == 0 ? 50.0 : 100.0;
            return 100.0 - 100.0 / (1.0 + positive / negative);
        }
    }
}
