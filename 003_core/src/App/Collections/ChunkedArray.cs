using System.Collections.Generic;

namespace App.Collections {
    //***************************************************************
    //* Description: 	Runtime list stored in pages of PageSize items,
    //*                 so that a long series needs no large block of memory
    //***************************************************************
    internal class ChunkedArray<T> : ListBase<T>
    {
        private const int DefaultPage = 4096;
        private List<T[]> pages = new List<T[]>();
        private int count;

        internal ChunkedArray(int capacity)
        {
            PageSize = capacity > 0 && capacity < DefaultPage ? capacity : DefaultPage;
        }

        internal override T FetchItem(out int eid)
        {
            eid = count - 1;
            return eid >= 0 ? this[eid] : default(T);
        }

        internal override void Flush()
        {
            pages.Clear();
            count = 0;
        }

        internal override T this[int index]
        {
            get { return pages[index / PageSize][index % PageSize]; }
            set { pages[index / PageSize][index % PageSize] = value; }
        }

        internal override int ItemCount
        {
            get { return count; }
            set
            {
                while (count < value)
                    ProcessItem(default(T));
                while (count > value)
                    this[--count] = default(T);
            }
        }

        internal override T CurrentItem
        {
            get { return count > 0 ? this[count - 1] : default(T); }
            set { this[count - 1] = value; }
        }

        internal override void ProcessItem(T e)
        {
            if (count == pages.Count * PageSize)
                pages.Add(new T[PageSize]);
            this[count++] = e;
        }

        internal override void ProcessRange(int index, T e)
        {
            ProcessItem(e);
            for (int i = count - 1; i > index; i--)
                this[i] = this[i - 1];
            this[index] = e;
        }
    }
}
