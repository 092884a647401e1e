// Stand-in for Microsoft Excel's automation object "Excel.Application" (ProgID), which a platform without Excel can't have.
// utils.excel.ExcelHost creates it (Activator.CreateInstance) and finds the running one (GetActiveObject) where the code asks
// Windows for Excel; the exporter then drives it by late binding (InvokeMember), as it drives Excel through IDispatch.
// It holds the workbooks and sheets in memory and writes each sheet, when it changes, to <DefaultFilePath>/<workbook>/<sheet>.csv.
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Excel
{
	public class Application : IConnectionPointContainer
	{
		internal const int MK_E_UNAVAILABLE = unchecked((int)0x800401E3);
		internal const int E_NOTIMPL = unchecked((int)0x80004001);
		internal const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
		internal const int XL_ERROR = unchecked((int)0x800A03EC);
		internal const int DISP_E_BADINDEX = unchecked((int)0x8002000B);

		/// <summary>
		/// Lock of every workbook, sheet and cell (the exporter and the DDE client call from different threads).
		/// </summary>
		internal static readonly object Sync = new object();
		/// <summary>
		/// The running Excel: what the running object table holds for "Excel.Application".
		/// </summary>
		private static Application running;

		private Workbooks workbooks;
		private AppEventsConnectionPoint appEvents;
		private bool displayAlerts = true;

		public Application()
		{
			DefaultFilePath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			workbooks = new Workbooks(this);
			appEvents = new AppEventsConnectionPoint(this);
			lock (Sync)
				running = this;
		}

		/// <summary>
		/// Marshal.GetActiveObject("Excel.Application"): the running stand-in; fails as COM does when none runs.
		/// </summary>
		public static Application GetActiveObject()
		{
			Application application = Running;
			if (application == null)
				throw new COMException("Operation unavailable", MK_E_UNAVAILABLE);
			return application;
		}

		internal static Application Running
		{
			get { lock (Sync) return running; }
		}

		public Workbooks Workbooks
		{
			get { return workbooks; }
		}

		public bool Visible { get; set; }

		public bool UserControl { get; set; }

		/// <summary>
		/// A VARIANT, coerced to bool as IDispatch does (the exporter sets 0).
		/// </summary>
		public object DisplayAlerts
		{
			get { return displayAlerts; }
			set { displayAlerts = Convert.ToBoolean(value); }
		}

		/// <summary>
		/// The folder the sheets are written to (Excel's default file folder: Documents).
		/// </summary>
		public string DefaultFilePath { get; set; }

		/// <summary>
		/// Closes every workbook (writing its sheets) and ends this Excel.
		/// </summary>
		public void Quit()
		{
			workbooks.CloseAll();
			lock (Sync)
			{
				if (running == this)
					running = null;
			}
		}

		internal bool OnWorkbookBeforeClose(Workbook workbook)
		{
			return appEvents.WorkbookBeforeClose(workbook);
		}

		#region IConnectionPointContainer

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			if (riid != AppEventsConnectionPoint.IID)
				throw new COMException("No such connection point", CONNECT_E_NOCONNECTION);
			ppCP = appEvents;
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
		{
			throw new COMException("Not implemented", E_NOTIMPL);
		}

		#endregion
	}
}
