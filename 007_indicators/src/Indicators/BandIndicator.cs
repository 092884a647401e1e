/*
 * Builds three output series (upper band, lower band and middle line) from one source series.
 * SeriesMath.ov supplies the middle line, and ade supplies a width; each band is the middle plus
 * or minus its own multiplier times that width. Settings travel through BandSettings2, and
 * assigning them triggers a full recalculation. OnNewSeriesData fills only the newest point, while
 * OnLoadingAccomplished rebuilds every point and hands the lists to SetSeries. Both take the same
 * lock used by the settings setter, then notify listeners through the base class after releasing
 * it.
 */
using System.Collections.Generic;
using System.Drawing;
using core.components;
using interfaces;
using interfaces.settings;

namespace Indicators
{
    internal partial class BandIndicator : AbstractIndicator
    {
        #region Declaration of vars
        /// <summary>
        /// period is also the warm-up length: every point whose index is below period gets NaN on
        /// all three series.
        /// </summary>
        private int period = 20, displacement = 0;
        /// <summary>
        /// The two multipliers are kept apart so the upper and lower bands can sit at different
        /// distances from the middle.
        /// </summary>
        private double upperMultiplier = 2.0, lowerMultiplier = 2.0;

        #region Declaration of indexes
        // индексы временных рядов выходных данных
        const int DO_TO_INDEX = 2;
        // индексы временных рядов для расчета
        const int SOURCE_INDEX = 0;
        #endregion
        #endregion

         #region Certificate to work
        /// <summary>
        /// Only a BandSettings2 instance passes; any other type, including null, yields false.
        /// </summary>
        public override bool CheckSettings(System.ICloneable settings)
        {
            if (settings is BandSettings2) 
                return true;
            return false;
        }


        public override System.ICloneable Settings
        {
            get
            {
                BandSettings2 v = new BandSettings2();
                // The source series is handed over as a clone rather than the indicator's own
                // reference.
                v.setDataProviderName((SeriesObject)base.SourceSeries[SOURCE_INDEX].Clone());
                v.setSignature(base.Signature);

                // Field mapping: af_omd_up carries period and af_omd_down carries displacement.
                // The setter reads the same mapping back, so the two must change together.
                v.af_omd_up = this.period;
                v.af_omd_down = this.displacement;
                v.kup = this.upperMultiplier;
                v.kdown = this.lowerMultiplier;

                return v;
            }

            set
            {
                // A value that is not a BandSettings2, null included, is ignored without a
                // recalculation.
                BandSettings2 v = value as BandSettings2;
                if (v != null)
                {
                    // All fields change under the lock that the calculation methods also take, so
                    // a calculation never sees half-applied settings.
                    lock (this)
                    {
                        this.SetDataProvider(0, v.getDataProviderName());
                        this.Signature = v.getSignature();

                        this.period = v.af_omd_up;
                        this.displacement = v.af_omd_down;
                        this.upperMultiplier = v.kup;
                        this.lowerMultiplier = v.kdown;
                    }

                    // Recalculate runs outside the lock, after every field has been assigned.
                    Recalculate();
                }
            }
        }



        public override string Description
        {
            get { return "Bands From Oscillatores from Moving average deviation"; }
        }

        /// <summary>
        /// Index 0 is the upper band, 1 the lower and 2 (DO_TO_INDEX) the middle. This matches the
        /// SetData indexes and the order of the results list. Any other index gives an empty
        /// string.
        /// </summary>
        public override string GetSeriesDescr(int indexSeries)
        {
            if (indexSeries == 0)
                return "bands upper";
            if (indexSeries == 1)
                return "bands lower";
            if (indexSeries == DO_TO_INDEX)
                return "bands middle";
            return "";
        }

        public override string GetSeriesName(int indexSeries)
        {

            if (indexSeries == 0)
                return "bands upper";
            if (indexSeries == 1)
                return "bands lower";
            if (indexSeries == DO_TO_INDEX)
                return "bands middle";
            return "";
        }

        public override string GetSeriesShortName(int indexSeries)
        {
            if (indexSeries == 0)
                return "bands upper";
            if (indexSeries == 1)
                return "bands lower";
            if (indexSeries == DO_TO_INDEX)
                return "bands middle";
            return "";
        }

        public override int GetSeriesStyle(int indexSeries)
        {
            // Only the upper band gets style 6; the other series return 0.
            if (indexSeries == 0)
                return 6;
            return 0;
        }

        public override Color GetSeriesColor(int indexSeries)
        {
            // All three series share one colour.
            return Color.FromArgb(170, 57, 66, 148);
        }

        public override string Name
        {
            get { return "bandooder_от mad"; }
        }
        #endregion

        /// <summary>
        /// The base receives 3 as the series count, which covers indexes 0 to 2 used throughout.
        /// </summary>
        internal BandIndicator(IDataCacheAccessControl dataCacheControl)
            : base(3, dataCacheControl)
        {
        }

        /// <summary>
        /// Calculates average deviation amount on the last interval of averaging.
        /// And then last value of bands.
        /// </summary>
        public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                IDataCacheAccessProvider dataProvider = CheckDataProvider(sender, "sender");
                // Only the last point of the sender's series is computed here.
                int iCurrentIndex = sender.SeriesLength - 1;
                int iottIndex = SourceSeries[SOURCE_INDEX].getSeriesIndex();
                // The middle value stored for the previous point is read from this indicator's own
                // output and passed into ov.
                double avarage_delta_mass = SeriesMath.ov(this, DO_TO_INDEX, iCurrentIndex - 1);
                double avarage_delta_kurant = SeriesMath.ov(dataProvider, iottIndex, iCurrentIndex, period, displacement, avarage_delta_mass);
                // With period 20, index 19 still gets NaN and index 20 is the first computed
                // point.
                if (iCurrentIndex >= period)
                {
                    double do_to = ade(dataProvider, iottIndex, iCurrentIndex, period, avarage_delta_kurant);
                    // Example: middle 100, ade result 1.5 and both multipliers 2 give lower 97 and
                    // upper 103.
                    SetData(iCurrentIndex, 1, avarage_delta_kurant - lowerMultiplier * do_to);
                    SetData(iCurrentIndex, 0, avarage_delta_kurant + upperMultiplier * do_to);
                    SetData(iCurrentIndex, DO_TO_INDEX, avarage_delta_kurant);
                }
                else
                {
                    SetData(iCurrentIndex, 1, double.NaN);
                    SetData(iCurrentIndex, 0, double.NaN);
                    SetData(iCurrentIndex, DO_TO_INDEX, double.NaN);
                }
            }
            // notify all who listens that the series has been calculated
            base.OnNewSeriesData(sender, timePoint);
        }

        /// <summary>
        /// Calculates the rest of series data and copies the whole series into 
        /// memory.
        /// </summary>
        public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider dataProvider = CheckDataProvider(sender, "sender");
                int iof = SourceSeries[SOURCE_INDEX].getSeriesIndex();
                int n = sender.SeriesLength;
                List<long> seriesPoints = new List<long>(n);
                List<long> coverSeriesPoints = new List<long>(n);
                List<double> values = new List<double>(n);
                List<double> bandsLower = new List<double>(n);
                List<double> bandsUpper = new List<double>(n);
                // calculate the rest of bands
                SeriesMath.ov(dataProvider, iof, 0, n, period, displacement, values, seriesPoints, coverSeriesPoints);
                for (int i = 0; i < n; i++)
                {
                    double value = values[i];
                    // This uses the same warm-up rule as OnNewSeriesData, so both paths produce
                    // the same NaN prefix.
                    if (i >= period)
                    {
                        double devs = ade(dataProvider, iof, i, period, value);
                        bandsLower.Add(value - lowerMultiplier * devs);
                        bandsUpper.Add(value + upperMultiplier * devs);
                    }
                    else
                    {
                        bandsLower.Add(double.NaN);
                        bandsUpper.Add(double.NaN);
                    }
                }
                // The order upper, lower, middle must match the series indexes reported by
                // GetSeriesName.
                List<List<double>> results = new List<List<double>>();
                results.Add(bandsUpper);
                results.Add(bandsLower);
                results.Add(values);
                // The whole output is replaced in one call, together with the point lists filled
                // by ov.
                SetSeries(results, seriesPoints, coverSeriesPoints);
            }
            // notify all who listens that the series has been calculated
            base.OnLoadingAccomplished(sender);
        }
    }
}
