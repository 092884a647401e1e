/*
 * Exposes a series of doubles through IDataVector from one of three sources: an IDoubleArray, a
 * List<double>, or a provider read by an evaluation ID. Instances are pooled in a shared static
 * queue. Each From factory reuses a queued object when one exists and resets all source fields,
 * and Return puts an instance back. A caller must stop using a vector once it is returned, since a
 * later factory call can hand that same object out again.
 */
using System;
using System.Collections.Generic;
using interfaces;

namespace core.utils
{
    public class DoubleDataVector : global::interfaces.IDataVector
    {
        /// <summary>
        /// Shared by all threads, so every access goes through lock(queue).
        /// </summary>
        private static Queue<DoubleDataVector> queue = new Queue<DoubleDataVector>();
        /// <summary>
        /// Cap on pooled instances. Return drops any instance past this count and leaves it to the
        /// garbage collector.
        /// </summary>
        private const int MAX_COUNT = 5000;
        private IDoubleArray vT;
        private List<double> v;
        private IDataCacheAccessProvider dataProvider;
        private int dataEvaluatingID;

        internal static DoubleDataVector FromList(List<double> v)
        {
            lock (queue)
            {
                if (queue.Count == 0)
                    return new DoubleDataVector(v);
                // For a reused instance every source field is reset, so nothing from its earlier
                // use leaks in, and then only the list is set.
                DoubleDataVector res = queue.Dequeue();
                res.v = v;
                res.dataProvider = null;
                res.dataEvaluatingID = -1;
                res.vT = null;
                return res;
            }
        }

        internal static DoubleDataVector FromProvider(IDataCacheAccessProvider dataProvider, int dataEvaluatingID)
        {
            lock (queue)
            {
                if (queue.Count == 0)
                    return new DoubleDataVector(dataProvider, dataEvaluatingID);
                DoubleDataVector res = queue.Dequeue();
                res.v = null;
                res.dataProvider = dataProvider;
                res.dataEvaluatingID = dataEvaluatingID;
                res.vT = null;
                return res;
            }
        }

        internal static DoubleDataVector FromArray(IDoubleArray vT)
        {
            lock (queue)
            {
                if (queue.Count == 0)
                    return new DoubleDataVector(vT);

                DoubleDataVector res = queue.Dequeue();
                res.v = null;
                res.dataProvider = null;
                res.dataEvaluatingID = -1;
                res.vT = vT;
                return res;                
            }       
        }

        internal static void Return(DoubleDataVector ddv)
        {
            lock (queue)
            {
                if (queue.Count < MAX_COUNT)
                {
                    // Only the list is cleared here. vT and dataProvider stay referenced until the
                    // next factory call resets them.
                    ddv.v = null;
                    queue.Enqueue(ddv);
                }
            }
        }

        /// <summary>
        /// Used when the pool is empty. Unset fields keep their defaults, so dataEvaluatingID is 0
        /// here rather than the -1 set on the reuse path.
        /// </summary>
        private DoubleDataVector(List<double> v)
        {
            this.v = v;
        }

        private DoubleDataVector(IDoubleArray vT)
        {
            this.vT = vT;
        }

        private DoubleDataVector(IDataCacheAccessProvider dataProvider, int dataEvaluatingID)
        {
            this.dataProvider = dataProvider;
            this.dataEvaluatingID = dataEvaluatingID;
        }
        
        /// <summary>
        /// Sources are checked in the order array, list, provider. The array path does no range
        /// check. An out-of-range index on the list path drops through, so index 5 on a 3-element
        /// list with no provider gives NaN.
        /// </summary>
        public double GetValue(int index)
        {
            if (vT != null)
            {
                return vT[index];
            }

            if (v != null && index >= 0 && index < v.Count)
            {
                return v[index];
            }

            if (dataProvider != null)
            {
                return dataProvider.GetSeriesValue(index, dataEvaluatingID);
            }

            return double.NaN;
        }

        /// <summary>
        /// Uses the same source order as GetValue, and is 0 when there is no source.
        /// </summary>
        public int Count
        {
            get
            {
                if (vT != null)
                    return vT.Count;
                
                if (v != null)
                    return v.Count;

                if(dataProvider != null)
                    return dataProvider.SeriesLength;

                return 0;
            }
        }

        /// <summary>
        /// Bar times come only from the provider, so array- and list-backed vectors give 0.
        /// </summary>
        public long GetOpenTime(int index)
        {
            return dataProvider != null ? dataProvider.GetBarOpenTime(index) : 0;
        }

        public long GetCloseTime(int index)
        {
            return dataProvider != null ? dataProvider.GetBarCloseTime(index) : 0;
        }

        /// <summary>
        /// For a provider-backed vector, appends one time to each list that is non-null. Other
        /// sources leave both lists unchanged.
        /// </summary>
        public void AddOpenCloseTime(int index, List<long> openTimeSeries, List<long> closeTimeSeries)
        {
            if(dataProvider != null)
            {
                if (openTimeSeries != null)
                    openTimeSeries.Add(dataProvider.GetBarOpenTime(index));
                if (closeTimeSeries != null)
                    closeTimeSeries.Add(dataProvider.GetBarCloseTime(index));
            }
        }
    }
}
