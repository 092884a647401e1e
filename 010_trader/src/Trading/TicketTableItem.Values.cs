using guicore.controls.element;
using guicore.dataview;


namespace Trading
{
	//Ticket row values
	/////////////////
	internal partial class TicketItem
	{
		public static object Descriptor { get { return m_tableItemDescriptor; } }

		// 0: field name
		private void GetColumnName(object[] values, string[] fValues)
		{
			values[0] = m_ticketRow != null && m_ticketRow.Length > 0 ? m_ticketRow[0] : "";
			fValues[0] = (string)values[0];
		}
		// 1: field value
		private void GetColumnValue(object[] values, string[] fValues)
		{
			values[1] = m_ticketRow != null && m_ticketRow.Length > 1 ? m_ticketRow[1] : "";
			fValues[1] = (string)values[1];
		}
	}
}
