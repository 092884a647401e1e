/*
 * Wraps a string array as a table row with a static ValueTableDescriptor shared by every ticket
 * item. The base is built with a null second argument, then the row registers one value getter for
 * column 0 and another for column 1.
 */
using guicore.controls.element;
using interfaces;
using guicore.dataview;
using core.data;
using guicore;


namespace Trading
{
	//Ticket row 
	/////////////////
	internal partial class TicketItem : BaseItem
	{
		private string[] m_ticketRow;
		public TicketItem(string[] ticketRow, IDataCacheAccessControl controlPoint)
			: base(controlPoint, null)
		{
			m_ticketRow = ticketRow;
			
			UpdateItem(true);
		}

        private static ValueTableDescriptor m_tableItemDescriptor = new ValueTableDescriptor();
        public override ITableItemDescriptor TableItemDescriptor { get { return m_tableItemDescriptor; } }
        public override object DataObject { get { return m_ticketRow; } }
        /// <summary>
        /// Getters are registered by column index, so index 0 uses GetColumnName and index 1 uses
        /// GetColumnValue.
        /// </summary>
        protected override void InitHandlers()
        {
            SetGetValueMethod(0, GetColumnName);
            SetGetValueMethod(1, GetColumnValue);
        }
	}
}
