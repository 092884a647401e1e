using System;
using core.messages;

namespace core.data
{
	/// <summary>
	/// Summary description for OrderExecutionArgs.
	/// </summary>
	public class OrderExecutionArgs : EventArgs
	{
		public OrderExecutionArgs(OrderExecuteMessage execMsg)
		{
		}
	}
}
