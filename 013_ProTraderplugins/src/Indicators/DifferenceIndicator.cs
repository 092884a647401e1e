/*
 * Subtracts one series from another bar by bar and rounds the result, with each side optionally
 * shifted by its own bar offset. CalcDiff reads both providers and passes the pair to r. The
 * offsets and the number of digits live in fields that Settings reads and writes through
 * DifferenceSettings. Assigning Settings updates providers, signature and those fields under a
 * lock, then calls Recalculate.
 */
using System;
using System.Drawing;
using core.components;
using interfaces;

namespace Indicators
{
    internal class DifferenceIndicator : TwoSeriesIndicator
    {
        /// <summary>
        /// Zero by default, so until settings change it the difference is rounded to a whole
        /// number; the offsets also default to zero, which reads the same bar index on both sides.
        /// </summary>
        private int roundDigits = 0;
        private int firstOffset = 0;
        private int secondOffset = 0;

        public override bool CheckSettings(ICloneable settings)
        {
            return settings is DifferenceSettings;
        }

        public override ICloneable Settings
        {
            get
            {
                DifferenceSettings settings;
                settings = new DifferenceSettings();
                settings.setDataProviderName((SeriesObject)base.SourceSeries[0].Clone());
                settings.setDataProviderNameSecond((SeriesObject)base.SourceSeries[1].Clone());
                settings.setSignature(base.Signature);
                settings.Digits(roundDigits);
                settings.FirstOffset(firstOffset);
                settings.SecondOffset(secondOffset);
                return settings;
            }

            set
            {
                DifferenceSettings settings = value as DifferenceSettings;
                if (settings != null)
                {
                    lock (this)
                    {
                        SetDataProvider(0, settings.getDataProviderName());
                        SetDataProvider(1, settings.getDataProviderNameSecond());
                        Signature = settings.getSignature();
                        roundDigits = settings.Digits();
                        firstOffset = settings.FirstOffset();
                        secondOffset = settings.SecondOffset();
                    }

                    Recalculate();
                }
            }
        }

        public override string ToString()
        {
            return base.Signature;
        }

        public override string Description
        {
            get
            {
                return StringResources.DifferenceDetails();
            }
        }

        public override Color GetSeriesColor(int indexSeries)
        {
            return Color.Green;
        }

        public override string Name
        {
            get
            {
                return StringResources.DifferenceName();
            }
        }

        public override bool PlaceInNewWindow
        {
            get
            {
                return true;
            }
        }

        internal DifferenceIndicator(interfaces.IDataCacheAccessControl controlPoint)
            : base(1, controlPoint)
        {
            Signature = StringResources.DifferenceSignature();
        }

        protected override double CalcDiff(interfaces.IDataCacheAccessProvider dataProvider1, int index1, int seriesIndex1, interfaces.IDataCacheAccessProvider dataProvider2, int index2, int seriesIndex2)
        {
            // Each offset shifts the bar read on its side: with index1 of 10 and firstOffset of
            // -1, the first value comes from bar 9.
            double first = dataProvider1.GetSeriesValue(index1 + firstOffset, seriesIndex1);
            double second = dataProvider2.GetSeriesValue(index2 + secondOffset, seriesIndex2);
            int digits = roundDigits;
            return r(first, second, digits);
        }

        /// <summary>
        /// Difference of the two values rounded to <c>digits</c> decimals (0 to 15).
        /// </summary>
        private static double r(double first, double second, int digits)
        {
            // Digits are clamped to 0..15, the range Math.Round accepts without throwing, so
            // digits of -3 become 0. For example, first 1.23456, second 1.2 and digits 2 give
            // 0.03456, rounded to 0.03. Math.Round's default rounds midpoints to even.
            return Math.Round(first - second, Math.Max(0, Math.Min(15, digits)));
        }
    }
}
