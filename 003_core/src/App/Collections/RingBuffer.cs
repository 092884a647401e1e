using System.Drawing;

namespace App.Collections {
    //***************************************************************
    //* Description: 	Runtime list that keeps only its last PageSize items;
    //*                 index 0 is the oldest item kept
    //***************************************************************
    internal class RingBuffer<T> : ListBase<T>
    {
        private T[] ring;
        private int start;
        private int count;

        internal RingBuffer(int capacity)
        {
            PageSize = capacity;
            ring = new T[capacity];
        }

        private int Slot(int index)
        {
            return (start + index) % ring.Length;
        }

        internal override T FetchItem(out int eid)
        {
            eid = count - 1;
            return eid >= 0 ? ring[Slot(eid)] : default(T);
        }

        internal override void Flush()
        {
            start = 0;
            count = 0;
        }

        internal override T this[int index]
        {
            get { return ring[Slot(index)]; }
            set { ring[Slot(index)] = value; }
        }

        internal override int ItemCount
        {
            get { return count; }
            set
            {
                while (count < value && count < ring.Length)
                    ring[Slot(count++)] = default(T);
                if (value < count)
                    count = value;
            }
        }

        internal override T CurrentItem
        {
            get { return count > 0 ? ring[Slot(count - 1)] : default(T); }
            set { ring[Slot(count - 1)] = value; }
        }

        internal override void ProcessItem(T e)
        {
            if (count < ring.Length)
                ring[Slot(count++)] = e;
            else
            {
                ring[start] = e;
                start = (start + 1) % ring.Length;
            }
        }

        internal override void ProcessRange(int index, T e)
        {
            bool full = count == ring.Length;
            ProcessItem(e);
            if (full && index > 0)
                index--;
            for (int i = count - 1; i > index; i--)
                this[i] = this[i - 1];
            this[index] = e;
        }
    }

    internal class RingLongBuffer : RingBuffer<long> { internal RingLongBuffer(int capacity) : base(capacity) { } }
    internal class RingColorBuffer : RingBuffer<Color> { internal RingColorBuffer(int capacity) : base(capacity) { } }
}
