using System;

using guicore.controls.element;
using guicore.dataview;
using core.data;

namespace Trading
{
    partial class ExpositionItem
    {
        public static ITableItemDescriptor Descriptor { get { return info; } }

        // 0: currency
        private void get_name(object[] values, string[] fValues)
        {
            values[0] = exposition;
            fValues[0] = exposition != null ? exposition.Exp : "";
        }
        // 1: amount in the currency
        private void get_amount(object[] values, string[] fValues)
        {
            values[1] = exposition != null ? exposition.AmountExp : 0.0;
            fValues[1] = exposition != null ? exposition.AmountExp.ToString("N2") : "";
        }
    }
}
