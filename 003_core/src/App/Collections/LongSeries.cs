/*
 * Same wrapper as the color series but for long values: the constructor picks RingLongBuffer or
 * FixedLongBuffer by the ring flag, and each explicit ILongArray member delegates to that
 * ListBase<long>, so all storage rules live in the buffer.
 */
using System.Collections.Generic;
using core.utils;

namespace App.Collections {
    internal class LongSeries : ILongArray {
        private ListBase<long> buffer;

        internal LongSeries(int capacity, bool ring) {
            if (ring)
                buffer = new RingLongBuffer(capacity);
            else
                buffer = new FixedLongBuffer(capacity);
        }

        void ILongArray.AddRange(List<long> items) {
            buffer.ProcessRange(items);
        }

        void ILongArray.AddRange(long[] items) {
            buffer.ProcessRange(items);
        }

        void ILongArray.Add(long value) {
            buffer.ProcessItem(value);
        }

        void ILongArray.Insert(int index, long value) {
            buffer.ProcessRange(index, value);
        }

        void ILongArray.Clear() {
            buffer.Flush();
        }

        /// <summary>
        /// Returns the buffer's FetchItem result, which also reports an index through the out
        /// parameter.
        /// </summary>
        long ILongArray.GetLastSeriesValue(out int index) {
            return buffer.FetchItem(out index);
        }

        /// <summary>
        /// Count has a setter too, so callers can change the buffer's item count directly.
        /// </summary>
        int ILongArray.Count {
            get { return buffer.ItemCount; }
            set { buffer.ItemCount = value; }
        }

        long ILongArray.LastValue {
            get { return buffer.CurrentItem; }
            set { buffer.CurrentItem = value; }
        }

        long ILongArray.this[int index] {
            get { return buffer[index]; }
            set { buffer[index] = value; }
        }
    }
}
