/*
 * Computes, bar by bar, the value of a provider's own first source at each bar's open time minus
 * that provider's value at the bar. The provider is the one CheckDataProvider returns.
 * OnLoadingAccomplished rebuilds the whole series in one pass, and OnNewSeriesData recomputes only
 * the newest bar; both run under a lock on the instance and both go through ag. Settings
 * round-trips the provider and signature through ChainedSettings.
 */
using System;
using System.Collections.Generic;
using interfaces;
using core.components;

namespace Indicators
{
    internal class ChainedIndicator : AbstractIndicator
    {
        public override string ToString()
        {
            // Without a data provider on the first source series the fallback text is used;
            // otherwise the provider's ToString sits between the prefix and the signature.
            interfaces.IDataCacheAccessProvider provider = SourceSeries[0].DataProvider;

            if (provider != null)
            {
                return StringResources.ChainedToStringPrefix() + provider + GetSignature();
            }
            else
            {
                return StringResources.ChainedToStringFallback() + GetSignature();
            }
        }

        public override string Description
        {
            get
            {
                return StringResources.ChainedDescription();
            }
        }

        public override string Name
        {
            get
            {
                return StringResources.ChainedName();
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
            return settings is ChainedSettings;
        }

        public override ICloneable Settings
        {
            get
            {
                // The getter hands out a clone of the first source series, not the instance the
                // indicator holds.
                ChainedSettings settings = new ChainedSettings();
                settings.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                settings.setSignature(Signature);
                return settings;
            }

            set
            {
                ChainedSettings settings = value as ChainedSettings;
                // Any other value, null included, is ignored. A valid one replaces provider and
                // signature under the lock, and Recalculate runs after the lock is released.
                if (settings != null)
                {
                    lock (this)
                    {
                        SetDataProvider(0, settings.getDataProviderName());
                        Signature = settings.getSignature();
                    }

                    Recalculate();
                }
            }
        }

        internal ChainedIndicator(IDataCacheAccessControl controlPoint)
            : base(1, controlPoint)
        {
        }

        public override void OnNewSeriesData(interfaces.IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                IDataCacheAccessProvider dataProvider = CheckDataProvider(sender, StringResources.NewDataProviderName());
                int index;
                // The newest bar's index comes from the sender's length, while the values are read
                // from the provider CheckDataProvider returned.
                index = sender.SeriesLength - 1;
                IDataCacheAccessProvider source = null;
                // A provider with no source series leaves source null, so ag yields NaN for the
                // bar.
                if (dataProvider.SourceSeries != null && dataProvider.SourceSeries.Length > 0)
                {
                    source = dataProvider.SourceSeries[0].DataProvider;
                }

                double value = ag(dataProvider, source, index);
                base.SetData(index, value);
            }

            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(interfaces.IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider dataProvider = CheckDataProvider(sender, StringResources.LoadingProviderName());
                int count;
                count = sender.SeriesLength;
                IDataCacheAccessProvider source = null;
                if (dataProvider.SourceSeries != null && dataProvider.SourceSeries.Length > 0)
                {
                    source = dataProvider.SourceSeries[0].DataProvider;
                }

                // Parallel lists, one entry per bar, let SetSeries replace the whole series in one
                // call; a sender of length zero passes three empty lists.
                List<long> openTimes, closeTimes;
                openTimes = new List<long>(count);
                closeTimes = new List<long>(count);
                List<double> values;
                values = new List<double>(count);
                int index;
                index = 0;
                while (index < count)
                {
                    openTimes.Add(dataProvider.GetBarOpenTime(index));
                    closeTimes.Add(dataProvider.GetBarCloseTime(index));
                    values.Add(ag(dataProvider, source, index));
                    index = index + 1;
                }

                SetSeries(values, openTimes, closeTimes);
            }

            base.OnLoadingAccomplished(sender);
        }

        /// <summary>
        /// Gap of the provider's source to the provider at the bar's time: source value minus provider value.
        /// </summary>
        private double ag(IDataCacheAccessProvider dataProvider, IDataCacheAccessProvider source, int index)
        {
            if (source == null)
                return double.NaN;
            // The provider is read at the bar index with this indicator's series index, while the
            // source is looked up by time with the series index the provider uses for its own
            // source.
            double value = dataProvider.GetSeriesValue(index, SourceSeries[0].getSeriesIndex());
            int sourceSeriesIndex = dataProvider.SourceSeries[0].getSeriesIndex();
            // The open time is taken as DateTime ticks. For example, a provider value of 100.5 and
            // a source value of 101.0 at that time give 0.5.
            double sourceValue = source.GetSeriesValue(new DateTime(dataProvider.GetBarOpenTime(index)), sourceSeriesIndex);
            return sourceValue - value;
        }
    }
}
