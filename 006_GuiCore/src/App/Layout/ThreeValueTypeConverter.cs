/*
 * Pairs three display labels with storage intervals by position: the label at index i stands for
 * the value at index i.
 */
using utils.settings;
using utils.resources;
using controls.settings;
using App.Forms;

namespace App.Layout
{
    class ThreeValueTypeConverter : VariantTypeConverter
    {
        #region ITypeConverter Members

        public override string[] Keys
        {
            get { return new string[] { StringTable.LoadText261(), StringTable.LoadText262(), StringTable.LoadText263() }; }
        }

        public override object[] Values
        {
            // The order must match Keys: Day, Week, Month.
            get { return new object[] { VariantStorageInterval.Day, VariantStorageInterval.Week, VariantStorageInterval.Month }; }
        }

        #endregion
    }
}
