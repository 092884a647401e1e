using System.Collections.Generic;
using System.Drawing;

namespace App.Collections {
    //***************************************************************
    //* Description: 	Runtime list kept whole in one List<T>
    //***************************************************************
    internal class ListArray<T> : ListBase<T>
    {
        protected List<T> items = new List<T>();

        internal ListArray(int capacity)
        {
            PageSize = capacity;
        }

        internal override T FetchItem(out int eid)
        {
            eid = items.Count - 1;
            return eid >= 0 ? items[eid] : default(T);
        }

        internal override void Flush()
        {
            items.Clear();
        }

        internal override T this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        internal override int ItemCount
        {
            get { return items.Count; }
            set
            {
                if (value < items.Count)
                    items.RemoveRange(value, items.Count - value);
                while (items.Count < value)
                    items.Add(default(T));
            }
        }

        internal override T CurrentItem
        {
            get { return items.Count > 0 ? items[items.Count - 1] : default(T); }
            set { items[items.Count - 1] = value; }
        }

        internal override void ProcessItem(T e)
        {
            items.Add(e);
        }

        internal override void ProcessRange(int index, T e)
        {
            items.Insert(index, e);
        }
    }

    //***************************************************************
    //* Description: 	Runtime list of the last "capacity" values: the oldest goes when it is full
    //***************************************************************
    internal class SimpleArray : ListArray<double>
    {
        internal SimpleArray(int capacity) : base(capacity) { }

        internal override void ProcessItem(double e)
        {
            items.Add(e);
            if (PageSize > 0 && items.Count > PageSize)
                items.RemoveAt(0);
        }
    }

    //***************************************************************
    //* Description: 	Runtime list of one value (a level line): every index gives the value
    //***************************************************************
    internal class ValueList : ListBase<double>
    {
        private double value = double.NaN;
        private int count;

        internal override double FetchItem(out int eid)
        {
            eid = count - 1;
            return value;
        }

        internal override void Flush()
        {
            count = 0;
        }

        internal override double this[int index]
        {
            get { return value; }
            set { this.value = value; }
        }

        internal override int ItemCount
        {
            get { return count; }
            set { count = value; }
        }

        internal override double CurrentItem
        {
            get { return value; }
            set { this.value = value; }
        }

        internal override void ProcessItem(double e)
        {
            value = e;
            count++;
        }

        internal override void ProcessRange(int index, double e)
        {
            value = e;
            count++;
        }
    }
    internal class PlainArray : ListArray<int> { internal PlainArray(int capacity) : base(capacity) { } }
    internal class FixedLongBuffer : ListArray<long> { internal FixedLongBuffer(int capacity) : base(capacity) { } }
    internal class FixedColorBuffer : ListArray<Color> { internal FixedColorBuffer(int capacity) : base(capacity) { } }
}
