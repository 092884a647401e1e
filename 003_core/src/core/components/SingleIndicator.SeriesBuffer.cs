using System.Collections.Generic;

namespace core.components
{
    public abstract partial class SingleIndicator
    {
        private partial class SeriesBuffer
        {
            private int thisIndex;

            /// <summary>
            /// Number of bars in the buffer; the bar being calculated is ThisIndex - 1.
            /// </summary>
            internal int ThisIndex
            {
                get { return thisIndex; }
            }

            /// <summary>
            /// Adds an empty bar (NaN in every series) to be calculated.
            /// </summary>
            internal void NewBarToInsert()
            {
                foreach (List<double> values in valueLists)
                    values.Add(double.NaN);
                thisIndex++;
            }

            /// <summary>
            /// Stores a calculated value (the SetDataDelegate of the recalculation).
            /// </summary>
            private void Recalculate2(int index, int seriesIndex, double value)
            {
                valueLists[seriesIndex][index] = value;
            }
        }
    }
}
