/*
 * Declares a PriceBar subclass with two private double fields, which default to zero.
 */
namespace App.Collections
{
    internal class BarWithSpread : PriceBar
    {
        private double _newCloseValue;
        private double _closeValue;

        public BarWithSpread()
        {
        }
    }
}
