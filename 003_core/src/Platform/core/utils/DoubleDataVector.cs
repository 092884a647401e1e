using System;
using System.Collections.Generic;
using interfaces;

namespace core.utils
{
    public class DoubleDataVector : global::interfaces.IDataVector
    {
        private static Queue<DoubleDataVector> queue = new Queue<DoubleDataVector>();
        private const int MAX_COUNT = 5000;
        private IDoubleArray vT;
        private List<double> v;
        private IDataCacheAccessProvider controlPoint;
        private int dataEvaluatingID;

        internal static DoubleDataVector FromList(List<double> v)
        {
            lock (queue)
            {
                if (queue.Count == 0)
                    return new DoubleDataVector(v);
                DoubleDataVector res = queue.Dequeue();
                res.v = v;
                res.controlPoint = null;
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
                res.controlPoint = dataProvider;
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
                res.controlPoint = null;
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
                    ddv.v = null;
                    queue.Enqueue(ddv);
                }
            }
        }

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
            this.controlPoint = dataProvider;
            this.dataEvaluatingID = dataEvaluatingID;
        }
        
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

            if (controlPoint != null)
            {
                return controlPoint.GetSeriesValue(index, dataEvaluatingID);
            }

            return double.NaN;
        }

        public int Count
        {
            get
            {
                if (vT != null)
                    return vT.Count;
                
                if (v != null)
                    return v.Count;

                if(controlPoint != null)
                    return controlPoint.SeriesLength;

                return 0;
            }
        }

        public long GetOpenTime(int index)
        {
            return controlPoint != null ? controlPoint.GetBarOpenTime(index) : 0;
        }

        public long GetCloseTime(int index)
        {
            return controlPoint != null ? controlPoint.GetBarCloseTime(index) : 0;
        }

        public void AddOpenCloseTime(int index, List<long> openTimeSeries, List<long> closeTimeSeries)
        {
            if(controlPoint != null)
            {
                if (openTimeSeries != null)
                    openTimeSeries.Add(controlPoint.GetBarOpenTime(index));
                if (closeTimeSeries != null)
                    closeTimeSeries.Add(controlPoint.GetBarCloseTime(index));
            }
        }
    }
}
