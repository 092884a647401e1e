using utils.settings;

namespace Caching
{
    internal partial class IntPair
    {
        /// <summary>The period (first value).</summary>
        [XmlValueCoverter("v", typeof(int), 1)]
        public int VariantValue()
        {
            return first;
        }

        [XmlValueCoverter("v", typeof(int), 2)]
        public void VariantValue(int value)
        {
            first = value;
        }

        /// <summary>The base period (second value).</summary>
        [XmlValueCoverter("b", typeof(int), 1)]
        public int BaseType()
        {
            return second;
        }

        [XmlValueCoverter("b", typeof(int), 2)]
        public void BaseType(int value)
        {
            second = value;
        }
    }
}
