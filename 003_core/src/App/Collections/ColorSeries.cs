/*
 * Adapts an IColorArray to a ListBase<Color> buffer, picking a ring buffer or a fixed buffer at
 * construction. Every interface member is implemented explicitly and forwards straight to that
 * buffer, so capacity, overflow and indexing behavior all come from the chosen buffer class.
 */
using System.Collections.Generic;
using System.Drawing;
using core.utils;

namespace App.Collections {
    internal class ColorSeries : IColorArray {
        private ListBase<Color> buffer;

        /// <summary>
        /// The ring flag is the only choice made here; capacity is passed through unchanged.
        /// </summary>
        internal ColorSeries(int capacity, bool ring) {
            if (ring)
                buffer = new RingColorBuffer(capacity);
            else
                buffer = new FixedColorBuffer(capacity);
        }

        void IColorArray.AddRange(List<Color> items) {
            buffer.ProcessRange(items);
        }

        void IColorArray.AddRange(Color[] items) {
            buffer.ProcessRange(items);
        }

        void IColorArray.Add(Color value) {
            buffer.ProcessItem(value);
        }

        /// <summary>
        /// Insert goes to the two-argument ProcessRange overload, with the position first.
        /// </summary>
        void IColorArray.Insert(int index, Color value) {
            buffer.ProcessRange(index, value);
        }

        void IColorArray.Clear() {
            buffer.Flush();
        }

        Color IColorArray.GetLastSeriesValue(out int index) {
            return buffer.FetchItem(out index);
        }

        int IColorArray.Count {
            get { return buffer.ItemCount; }
            set { buffer.ItemCount = value; }
        }

        Color IColorArray.LastValue {
            get { return buffer.CurrentItem; }
            set { buffer.CurrentItem = value; }
        }

        Color IColorArray.this[int index] {
            get { return buffer[index]; }
            set { buffer[index] = value; }
        }
    }
}
