using utils.settings;

namespace Caching
{
    internal partial class IntPair
    {
        /// <summary>The period (first value).</summary>
        [XmlValueCoverter("v", typeof(int), 1)]
        public int Period()
        {
            return first;
        }

        [XmlValueCoverter("v", typeof(int), 2)]
        public void Period(int value)
        {
            first = value;
        }

        /// <summary>The base period (second value).</summary>
        [XmlValueCoverter("b", typeof(int), 1)]
        public int BasePeriod()
        {
            return second;
        }

        [XmlValueCoverter("b", typeof(int), 2)]
        public void BasePeriod(int value)
        {
            second = value;
        }
    }
}
