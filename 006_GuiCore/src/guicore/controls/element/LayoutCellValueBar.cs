/*
 * A value bar cell whose reference value comes from a stored number that callers can read and
 * change.
 */
namespace guicore.controls.element
{
    public class LayoutCellValueBar : LayoutCellBar
    {
        private double etalonValue;

        public LayoutCellValueBar(ITableItem tableItem, int itemIndex, double etalonValue) : base(tableItem, itemIndex)
        {
            this.etalonValue = etalonValue;
        }

        /// <summary>
        /// Hands the base bar the stored reference value.
        /// </summary>
        protected override double GetEtalonValue() => 
            this.etalonValue;

        public double EtalonValue
        {
            get => 
                this.etalonValue;
            set => 
                this.etalonValue = value;
        }
    }
}
