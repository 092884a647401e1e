using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace utils.excel
{
	/// <summary>
	/// The one place where the code asks Windows for Excel: the COM class of its ProgID, the running Excel
	/// and the DDEML of user32. On a platform without Excel (no "Excel.Application" ProgID, e.g. Mono on Linux)
	/// it answers with the stand-in of stubs/Excel (assembly "Excel" in the program folder) instead.
	/// </summary>
	internal static class ExcelHost
	{
		private const string EXCEL_LAUNCH_STRING = "Excel.Application";
		private const string STAND_IN_ASSEMBLY = ", Excel";
		private static readonly bool standIn = !HasExcel();
		private static dde.i.IDdeml ddeml;

		private static bool HasExcel()
		{
			try
			{
				return Type.GetTypeFromProgID(EXCEL_LAUNCH_STRING) != null;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Type.GetTypeFromProgID, or the stand-in's class of the same name.
		/// </summary>
		internal static Type GetTypeFromProgID(string progId)
		{
			return standIn ? Type.GetType(progId + STAND_IN_ASSEMBLY, true) : Type.GetTypeFromProgID(progId);
		}

		/// <summary>
		/// Marshal.GetActiveObject, or the stand-in's running instance (its static GetActiveObject()).
		/// </summary>
		internal static object GetActiveObject(string progId)
		{
			if (!standIn)
				return Marshal.GetActiveObject(progId);
			try
			{
				return GetTypeFromProgID(progId).InvokeMember("GetActiveObject", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, null);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		/// <summary>
		/// The stand-in's DDEML, or null where user32 has it.
		/// </summary>
		internal static dde.i.IDdeml Ddeml
		{
			get
			{
				if (standIn && ddeml == null)
					ddeml = (dde.i.IDdeml)Activator.CreateInstance(Type.GetType("Excel.Ddeml" + STAND_IN_ASSEMBLY, true));
				return ddeml;
			}
		}
	}
}
