/*
 * Offers the eight full option names as keys, paired by position with the integers 0 to 7, so the
 * fourth name maps to 3, which is OptionThree.
 */
namespace App.Charting
{
    using controls.settings;
    internal class EightItemOptionConverter : VariantTypeConverter
    {
        public override string[] Keys
        {
            get
            {
                return OptionLists.FullOptionNames;
            }
        }
        public override object[] Values
        {
            get
            {
                // The array is rebuilt on each call, and its length follows the name list.
                object[] values = new object[OptionLists.FullOptionNames.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = i;
                }
                return values;
            }
        }
    }
}
