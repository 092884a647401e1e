/*
 * Stores two integers, compares instances by both values and copies them through ICloneable.
 */
using System;
using utils.settings;

namespace Caching
{
    [ClassConverter("prd", typeof(IntPair))]
    internal partial class IntPair : ICloneable
    {
        private int first;
        private int second;

        internal IntPair(int first, int second)
        {
            this.first = first;
            this.second = second;
        }

        public IntPair()
        {
        }

        public override bool Equals(object obj)
        {
            // A null or non-IntPair argument falls through to base.Equals. Two IntPair instances
            // are equal when first and second both match, so (1,2) equals (1,2) but not (2,1).
            IntPair other = obj as IntPair;
            if (other != null)
                return other.first == first && other.second == second;
            return base.Equals(obj);
        }

        public object Clone()
        {
            IntPair copy = new IntPair();
            copy.first = first;
            copy.second = second;
            return copy;
        }
    }
}
