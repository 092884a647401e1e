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

    internal class SimpleArray : ListArray<double> { internal SimpleArray(int capacity) : base(capacity) { } }
    internal class PlainArray : ListArray<int> { internal PlainArray(int capacity) : base(capacity) { } }
    internal class FixedLongBuffer : ListArray<long> { internal FixedLongBuffer(int capacity) : base(capacity) { } }
    internal class FixedColorBuffer : ListArray<Color> { internal FixedColorBuffer(int capacity) : base(capacity) { } }
}
