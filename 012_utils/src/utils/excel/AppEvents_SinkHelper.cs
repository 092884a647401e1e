using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace utils.excel
{
	public delegate void AppEvents_WorkbookBeforeCloseEventHandler(object Wb, ref bool Cancel);

	/// <summary>
	/// The events of Excel.Application (the dispinterface AppEvents) that ExcelExporter listens to.
	/// </summary>
	[ComVisible(true), Guid("00024413-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface AppEvents
	{
		[DispId(1570)]
		void WorkbookBeforeClose([MarshalAs(UnmanagedType.IDispatch)] object Wb, ref bool Cancel);
	}

	/// <summary>
	/// Sink of the events of the running Excel application.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class AppEvents_SinkHelper : AppEvents, IDisposable
	{
		private const string EXCEL_LAUNCH_STRING = "Excel.Application";
		private IConnectionPoint connectionPoint;
		private int cookie;

		public event AppEvents_WorkbookBeforeCloseEventHandler OnWorkbookBeforeCloseDelegate;

		/// <summary>
		/// Subscribes to the events of the running Excel.
		/// </summary>
		/// <returns>True if subscribed, else false.</returns>
		public bool Connect()
		{
			try
			{
				IConnectionPointContainer container = (IConnectionPointContainer)ExcelHost.GetActiveObject(EXCEL_LAUNCH_STRING);
				Guid iid = typeof(AppEvents).GUID;
				container.FindConnectionPoint(ref iid, out connectionPoint);
				connectionPoint.Advise(this, out cookie);
			}
			catch
			{
				connectionPoint = null;
				return false;
			}
			return true;
		}

		public void WorkbookBeforeClose(object Wb, ref bool Cancel)
		{
			if (OnWorkbookBeforeCloseDelegate != null)
				OnWorkbookBeforeCloseDelegate(Wb, ref Cancel);
		}

		public void Dispose()
		{
			if (connectionPoint != null)
			{
				try
				{
					connectionPoint.Unadvise(cookie);
					Marshal.ReleaseComObject(connectionPoint);
				}
				catch
				{}
				connectionPoint = null;
			}
		}
	}
}
