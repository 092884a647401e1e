// Stand-in for an Excel workbook, part of the Excel stand-in (see Application.cs): its sheets are written to
// <DefaultFilePath>/<workbook name without extension>/<sheet>.csv.
using System.IO;

namespace Excel
{
	public class Workbook
	{
		private Application application;
		private string name;
		private string fullName;
		private Worksheets worksheets;
		private bool closed;

		internal Workbook(Application application, string name, string fullName)
		{
			this.application = application;
			this.name = name;
			this.fullName = fullName != null ? fullName : name;
			worksheets = new Worksheets(this);
		}

		public string Name
		{
			get { return name; }
		}

		public string FullName
		{
			get { return fullName; }
		}

		public Worksheets Worksheets
		{
			get { return worksheets; }
		}

		/// <summary>
		/// Closes the workbook, unless a WorkbookBeforeClose handler cancels; its sheets are written first.
		/// </summary>
		public void Close()
		{
			if (application.OnWorkbookBeforeClose(this))
				return;
			worksheets.SaveAll();
			lock (Application.Sync)
				closed = true;
			application.Workbooks.Remove(this);
		}

		internal bool Closed
		{
			get { lock (Application.Sync) return closed; }
		}

		internal string Folder
		{
			get { return Path.Combine(application.DefaultFilePath, Path.GetFileNameWithoutExtension(name)); }
		}
	}
}
