namespace Indicators {
    using System.Collections.Generic;

    internal partial class ChangeIndicator {
        private int aqg { get { return this.firstPeriod; } set { this.firstPeriod = value; } }
        private int aqh { get { return this.firstParam; } set { this.firstParam = value; } }
        private int aqi { get { return this.secondPeriod; } set { this.secondPeriod = value; } }
        private int aqj { get { return this.secondParam; } set { this.secondParam = value; } }
        private int aqk { get { return this.signalPeriod; } set { this.signalPeriod = value; } }
        private int aql { get { return this.signalParam; } set { this.signalParam = value; } }
        private int aqm { get { return this.upperLevel; } set { this.upperLevel = value; } }
        private int aqn { get { return this.lowerLevel; } set { this.lowerLevel = value; } }

        /// <summary>
        /// Smooths the changes of a request twice in place (first and second period); the request's
        /// working array gets the once smoothed values, which the next bars continue from.
        /// </summary>
        private void SmoothChanges(object state) {
            RecalcRequest request = (RecalcRequest) state;
            try {
                List<double> values = request.Bufer;
                List<double> smoothed = new List<double>(values.Count);
                SeriesMath.ov(values, 0, values.Count, this.firstPeriod, this.firstParam, smoothed, null, null);
                List<double> doubleSmoothed = new List<double>(values.Count);
                SeriesMath.ov(smoothed, 0, smoothed.Count, this.secondPeriod, this.secondParam, doubleSmoothed, null, null);
                for (int i = 0; i < smoothed.Count; i++) {
                    request.WorkingArray.Add(smoothed[i]);
                    values[i] = doubleSmoothed[i];
                }
            }
            finally {
                request.Complete.Set();
            }
        }
    }
}
