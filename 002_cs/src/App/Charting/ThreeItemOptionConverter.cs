/*
 * Lists the three mode names with their values 0, 1 and 2, handing out the shared static arrays of
 * ModeLists rather than copies.
 */
namespace App.Charting
{
    using controls.settings;
    internal class ThreeItemOptionConverter : VariantTypeConverter
    {
        public override string[] Keys
        {
            get
            {
                return ModeLists.ModeNames;
            }
        }
        public override object[] Values
        {
            get
            {
                return ModeLists.ModeValues;
            }
        }
    }
}
