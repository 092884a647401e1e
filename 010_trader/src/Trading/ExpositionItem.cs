/*
 * Wraps an Exposition as a two-column table row holding a name and an amount, with the amount
 * coloured by its sign. The row refreshes in full on the exposition's UpdateEvent and reads as
 * hidden while the exposition is not Actual.
 */
using System;

using guicore.controls.element;
using guicore.dataview;
using core.data;

namespace Trading
{
    partial class ExpositionItem : BaseItem
    {
        private Exposition exposition;

        public override ITableItemDescriptor TableItemDescriptor { get { return info; } }
        public override object DataObject { get { return exposition; } }

        //
        public ExpositionItem(Exposition exp, interfaces.IDataCacheAccessControl controlPoint)
            : base(controlPoint, exp.DataCache)
        {
            exposition = exp;
            // Filled once before subscribing, so the row has values even if no update event ever
            // arrives.
            UpdateItem(true);
            exp.UpdateEvent += new EventHandler(this.UpdateWholeItem);
        }

        public override bool Visible
        {
            get
            {
                // Also depends on the exposition's Actual flag, so setting Visible to true can
                // still read back false.
                return base.Visible && exposition.Actual;
            }
            set
            {
                base.Visible = value;
            }
        }

        public override void Dispose()
        {
            // The item disposes the wrapped exposition as well, so it acts as that exposition's
            // owner.
            exposition.Dispose();
            base.Dispose();
        }
        //
        public override string ToString()
        {
            if (exposition == null) return "";
            //
            return exposition.Exp;
        }

        protected override void InitHandlers()
        {
            SetGetValueMethod(0, get_name);
            SetGetValueMethod(1, get_amount);
        }

        public override ViewFormatOptions Difference(int column)
        {
            if (column == 1)
            {
                // A positive amount shows as Bid, a negative one as Ask, and zero as None; other
                // columns are never coloured.
                if (exposition.AmountExp > 0)
                {
                    return ViewFormatOptions.Bid;
                }
                if (exposition.AmountExp < 0)
                {
                    return ViewFormatOptions.Ask;
                }
            }
            return ViewFormatOptions.None;
        }

        /// <summary>
        /// Static descriptor shared by all exposition rows.
        /// </summary>
        private static ExpositionItemDescriptor info = new ExpositionItemDescriptor();
    }
}
