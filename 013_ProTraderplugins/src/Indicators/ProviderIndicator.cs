/*
 * Republishes one value per bar of a chosen data provider as its own series, drawn in a separate
 * window. OnLoadingAccomplished rebuilds every bar in one pass and OnNewSeriesData recomputes only
 * the newest one, both under a lock on the instance. Both read through af, which picks the series
 * index from the provider's data type. Settings round-trips the provider and signature through
 * ProviderSettings, and assigning it applies them under the lock before calling Recalculate.
 */
using System;
using System.Collections.Generic;
using interfaces;
using core.components;

namespace Indicators
{
    internal class ProviderIndicator : AbstractIndicator
    {
        public override string ToString()
        {
            // Without a data provider on the first source series the fallback text plus signature
            // is returned; otherwise the provider's ToString sits between the prefix and the
            // signature.
            interfaces.IDataCacheAccessProvider provider = SourceSeries[0].DataProvider;

            if (provider != null)
            {
                return StringResources.PriceToStringPrefix() + provider + GetSignature();
            }
            else
            {
                return StringResources.PriceToStringFallback() + GetSignature();
            }
        }

        public override string Description
        {
            get
            {
                return StringResources.PriceDescription();
            }
        }

        public override string Name
        {
            get
            {
                return StringResources.PriceName();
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
            return settings is ProviderSettings;
        }

        public override ICloneable Settings
        {
            get
            {
                ProviderSettings settings = new ProviderSettings();
                settings.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
                settings.setSignature(Signature);
                return settings;
            }

            set
            {
                // A value that is not ProviderSettings, null included, is ignored without error,
                // and nothing is recalculated.
                ProviderSettings settings = value as ProviderSettings;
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

        internal ProviderIndicator(IDataCacheAccessControl controlPoint)
            : base(1, controlPoint)
        {
        }

        public override void OnNewSeriesData(interfaces.IDataCacheAccessProvider sender, long timePoint)
        {
            lock (this)
            {
                IDataCacheAccessProvider info = CheckDataProvider(sender, StringResources.NewDataProviderName());
                int index;
                // The newest bar's index is the sender's length minus one, while the value is read
                // from the provider CheckDataProvider returned.
                index = sender.SeriesLength - 1;
                double value = af(info, index);
                base.SetData(index, value);
            }

            base.OnNewSeriesData(sender, timePoint);
        }

        public override void OnLoadingAccomplished(interfaces.IDataCacheAccessProvider sender)
        {
            lock (this)
            {
                IDataCacheAccessProvider info = CheckDataProvider(sender, StringResources.LoadingProviderName());
                int count;
                count = sender.SeriesLength;
                // Open times, close times and values go into parallel lists, one entry per bar,
                // and SetSeries replaces the series in one call; an empty sender yields three
                // empty lists.
                List<long> openTimes, closeTimes;
                openTimes = new List<long>(count);
                closeTimes = new List<long>(count);
                List<double> values;
                values = new List<double>(count);
                int index;
                index = 0;
                while (index < count)
                {
                    openTimes.Add(info.GetBarOpenTime(index));
                    closeTimes.Add(info.GetBarCloseTime(index));
                    values.Add(af(info, index));
                    index = index + 1;
                }

                SetSeries(values, openTimes, closeTimes);
            }

            base.OnLoadingAccomplished(sender);
        }

        /// <summary>
        /// Close (main value) of the provider's bar.
        /// </summary>
        private static double af(IDataCacheAccessProvider provider, int index)
        {
            // A provider whose DataType is NONE is read at series index 1; any other data type is
            // cast to int and used directly as the index.
            int seriesIndex = (provider.DataType == DataType.NONE) ? 1 : (int)provider.DataType;
            return provider.GetSeriesValue(index, seriesIndex);
        }
    }
}
