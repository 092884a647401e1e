/*
 * Holds two independently cloneable settings objects, exposed as Visual and Colors, and
 * deep-copies them together. Clone makes a new holder and fills it with clones of whichever parts
 * are set.
 */
using System;
using utils.settings;

namespace App.Layout
{
    [ClassConverter("cs", typeof(CloneableSettings2))]
    class CloneableSettings2 : ICloneable
    {
        private ICloneable first;
        private ICloneable second;

        public CloneableSettings2()
        {
        }

        public ICloneable Visual
        {
            [ObjectConverter("cs1", 1)]
            get { return first; }
            [ObjectConverter("cs1", 2)]
            set { first = value; }
        }

        public ICloneable Colors
        {
            [ObjectConverter("cs2", 1)]
            get { return second; }
            [ObjectConverter("cs2", 2)]
            set { second = value; }
        }

        /// <summary>
        /// A null part stays null in the copy. A set part is copied through its own Clone, so the
        /// copy shares no part object with this one.
        /// </summary>
        public object Clone()
        {
            CloneableSettings2 copy = new CloneableSettings2();
            if (first != null)
                copy.first = (ICloneable)first.Clone();
            if (second != null)
                copy.second = (ICloneable)second.Clone();
            return copy;
        }
    }
}
