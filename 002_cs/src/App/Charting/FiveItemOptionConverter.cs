/*
 * Offers the first five option names as keys, paired by position with 0 to 4, so a style of 5 or
 * above has no key here.
 */
namespace App.Charting
{
    using controls.settings;
    internal class FiveItemOptionConverter : VariantTypeConverter
    {
        public override string[] Keys
        {
            get
            {
                return OptionLists.ShortOptionNames;
            }
        }
        public override object[] Values
        {
            get
            {
                // The array is rebuilt on each call, and its length follows the short name list.
                object[] values = new object[OptionLists.ShortOptionNames.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = i;
                }
                return values;
            }
        }
    }
}
