/*
 * Wraps one column of a data provider as a data vector and offers static helpers for walking
 * provider graphs. Providers link downward through ChildIndicators and upward through
 * SourceSeries, whose entries are SeriesObjects. The helpers either test reachability in one
 * direction or collect providers and data caches into a caller's list, skipping entries the list
 * already holds. Instance reads pass the stored series index to the provider.
 */
using System;
using System.Collections.Generic;
using core.data;
using App.Settings;

namespace interfaces
{
	public class SeriesObject: IDataVector, ICloneable
	{
        /// <summary>
        /// Only Clone copies this list; GetNewSeriesObject leaves it null.
        /// </summary>
        private List<IDataCacheAccessProvider> availableDataProviders;
        public List<IDataCacheAccessProvider> AvailableDataProviders
        {
            get { return availableDataProviders; }
            set { availableDataProviders = value; }
        }

        private IDataCacheAccessProvider dataProvider;
        public IDataCacheAccessProvider DataProvider
        {
            get
            {
                return dataProvider;
            }
            set
            {
                dataProvider = value;
            }
        }

        /// <summary>
        /// Column number passed to the provider's GetSeriesValue; it is 1 unless set otherwise.
        /// </summary>
        private int seriesIndex = 1;
        public int getSeriesIndex()
        {
            return seriesIndex;
        }
        public void setSeriesIndex(int value)
        {
            seriesIndex = value;
        }
        private IDataCacheAccessControl controlProvider;
        public IDataCacheAccessControl ControlProvider
        {
            get
            {
                return controlProvider;
            }
            set
            {
                controlProvider = value;
            }
        }
        private IDataCacheAccessProvider parentProvider;
        public IDataCacheAccessProvider ParentProvider
        {
            get
            {
                return parentProvider;
            }
            set
            {
                parentProvider = value;
            }
        }

        public override string ToString()
        {
            // Falls back to a string-table text when no provider is attached.
            if(dataProvider == null)
                return StringTable.DecodeString117();
            return dataProvider.ToString();
        }
        
        public SeriesObject()
        {}

        public SeriesObject(IDataCacheAccessProvider dataProvider, int seriesIndex, IDataCacheAccessControl controlProvider, 
            IDataCacheAccessProvider parentProvider)
        {
            this.dataProvider = dataProvider;
            this.seriesIndex = seriesIndex;
            this.controlProvider = controlProvider;
            this.parentProvider = parentProvider;
        }

        #region Utilities
        public static double GetSeriesValue(IDataCacheAccessProvider dataProvider, int seriesIndex, int index)
        {
            // Out-of-range indexes give NaN instead of an exception; with SeriesLength 10, indexes
            // 0 to 9 are read and 10 gives NaN.
            if(index >= 0 && index < dataProvider.SeriesLength)
            {
                return dataProvider.GetSeriesValue(index, seriesIndex);
            }
            return double.NaN;
        }
        /// <summary>
        /// Adds children before their parent: root R with child A, whose child is B, gives B, A, R.
        /// Providers shared by several branches are added once.
        /// </summary>
        public static void GetSeriesList(List<IDataCacheAccessProvider> seriesList, 
            IDataCacheAccessProvider rootDataProvider)
        {
            foreach(IDataCacheAccessProvider childIndicator in rootDataProvider.ChildIndicators)
            {
                GetSeriesList(seriesList, childIndicator);
            }
            if ( !seriesList.Contains(rootDataProvider) )
            {
                seriesList.Add(rootDataProvider);
            }
        }
        /// <summary>
        /// Walks down through ChildIndicators depth-first; unlike CheckSeriesChild, it expects
        /// every ChildIndicators list to be non-null.
        /// </summary>
        public static bool IsChildProvider(IDataCacheAccessProvider baseProvider, IDataCacheAccessProvider checkedProvider)
        {
            if(baseProvider == checkedProvider) 
                return true;

            foreach(IDataCacheAccessProvider ind in baseProvider.ChildIndicators)
            {
                if(IsChildProvider( ind, checkedProvider) )
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Climbs SourceSeries until a provider has no sources. At each level it takes the entry at
        /// goIndex, or entry 0 when that index is past the end or its provider is null. Example:
        /// goIndex 1 on a provider with one source follows entry 0.
        /// </summary>
        public static IDataCacheAccessProvider GetTopDataProvider(IDataCacheAccessProvider dataProvider, int goIndex)
        {
            if( dataProvider.SourceSeries == null || dataProvider.SourceSeries.Length == 0 )
            {
                return dataProvider;
            }
            IDataCacheAccessProvider topDataProvider=null;
            if(dataProvider.SourceSeries.Length > goIndex)
                topDataProvider=dataProvider.SourceSeries[goIndex].DataProvider;
            if(topDataProvider == null)
                topDataProvider=dataProvider.SourceSeries[0].DataProvider;

            if(topDataProvider != null)
            {
                return GetTopDataProvider(topDataProvider, goIndex);
            }
            // Entry 0 also has no provider, so the climb stops at the current level.
            return dataProvider;
        }
        /// <summary>
        /// True when beingChecked is series itself or is reached by following SourceSeries upward;
        /// null source providers are skipped.
        /// </summary>
        public static bool CheckSeriesParent(IDataCacheAccessProvider series, IDataCacheAccessProvider beingChecked)
        {
            if(series == beingChecked)
                return true;
            
            SeriesObject[] srcSeries = series.SourceSeries;
            if(srcSeries != null)
            {
                foreach(SeriesObject src in srcSeries)
                {
                    if(src.DataProvider != null && CheckSeriesParent(src.DataProvider, beingChecked))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Searches downward through ChildIndicators; a null list counts as no children.
        /// </summary>
        public static bool CheckSeriesChild(IDataCacheAccessProvider child, IDataCacheAccessProvider beingChecked)
        {
            if(child == beingChecked)
                return true;
            List<IDataCacheAccessProvider> indicators = child.ChildIndicators;
            if(indicators != null)
            {
                foreach(IDataCacheAccessProvider ind in indicators)
                {
                    if(CheckSeriesChild(ind, beingChecked))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Collects descendants in pre-order, leaving out parentInd itself. It still recurses into
        /// providers already in the list.
        /// </summary>
        public static void GetAllChildInd(List<IDataCacheAccessProvider> indList, IDataCacheAccessProvider parentInd)
        {
            foreach(IDataCacheAccessProvider ind in parentInd.ChildIndicators)
            {
                if(!indList.Contains(ind))
                    indList.Add(ind);
                GetAllChildInd(indList, ind);
            }
        }
        /// <summary>
        /// True only when ind is none of the listed providers and none of their sources. An empty
        /// list gives true.
        /// </summary>
        public static bool CheckInd(IDataCacheAccessProvider ind, List<IDataCacheAccessProvider> dataProvList)
        {
            foreach(IDataCacheAccessProvider dp in dataProvList)
            {
                if(dp == ind || CheckSeriesParent(dp, ind))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Gathers each distinct data cache used by the provider or any of its sources; null
        /// providers and instruments add nothing.
        /// </summary>
        public static void FillDataCacheList(List<BaseDataCache> dataCacheList, IDataCacheAccessProvider dataProvider)
        {
            if(dataProvider != null)
            {
                BaseDataCache dc = null;
                if(dataProvider.Instrument != null)
                    dc = dataProvider.Instrument.DataCache;
                if ( dc != null && !dataCacheList.Contains(dc) )
                {
                    dataCacheList.Add(dc);
                }
                if(dataProvider.SourceSeries != null)
                    for(int n=0; n < dataProvider.SourceSeries.Length; n++)
                        FillDataCacheList(dataCacheList, dataProvider.SourceSeries[n].DataProvider);
            }
        }
        #endregion

        public SeriesObject GetNewSeriesObject(IDataCacheAccessProvider newDataProvider)
        {
            // Keeps this object's column, control and parent but points at a different provider.
            return new SeriesObject(newDataProvider, getSeriesIndex(), ControlProvider, ParentProvider);
        }
        public object Clone()
        {
            // The providers are shared by reference. The available list is copied into a new list,
            // so changing the clone's list leaves the original untouched; a null list stays null.
            SeriesObject obj = new SeriesObject( dataProvider, seriesIndex, controlProvider, parentProvider);
            if(availableDataProviders != null)
            {
                obj.availableDataProviders = new List<IDataCacheAccessProvider>();
                obj.availableDataProviders.AddRange(availableDataProviders);
            }
            return obj;
        }

        public double GetValue(int index)
        {
            // Same range rule as the static GetSeriesValue, using this object's column;
            // dataProvider must be set.
            if (index >= 0 && index < dataProvider.SeriesLength)
            {
                return dataProvider.GetSeriesValue(index, seriesIndex);
            }
            return double.NaN;
        }

        public long GetOpenTime(int index)
        {
            // The index goes straight to the provider with no range check.
            return dataProvider.GetBarOpenTime(index);
        }

        public long GetCloseTime(int index)
        {
            return dataProvider.GetBarCloseTime(index);
        }

        /// <summary>
        /// Appends one entry to each list, so two lists that start at equal length stay equal.
        /// </summary>
        public void AddOpenCloseTime(int index, List<long> openTimeSeries, List<long> closeTimeSeries)
        {
            openTimeSeries.Add(dataProvider.GetBarOpenTime(index));
            closeTimeSeries.Add(dataProvider.GetBarCloseTime(index));
        }

        #region IDataVector Members

        public int Count
        {
            get { return dataProvider.SeriesLength; }
        }

        #endregion
    }
}
