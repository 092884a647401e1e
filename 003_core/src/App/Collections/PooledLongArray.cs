/*
 * Pairs a list of long values with an ILongArray; one static queue holds instances.
 */
using System.Collections.Generic;
using core.utils;

namespace App.Collections {
    internal class PooledLongArray {
        private List<long> values;
        private ILongArray array;

        private static Queue<PooledLongArray> pool = new Queue<PooledLongArray>();
    }
}
