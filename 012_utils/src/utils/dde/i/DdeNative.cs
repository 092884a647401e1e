using System;
using System.Runtime.InteropServices;
using System.Text;

namespace utils.dde.i
{
	/// <summary>
	/// DDEML callback (DdeInitialize).
	/// </summary>
	public delegate IntPtr DdeCallback(uint uType, uint uFmt, IntPtr hConv, IntPtr hsz1, IntPtr hsz2, IntPtr hData, uint dwData1, uint dwData2);

	/// <summary>
	/// The DDEML functions: user32's, or the Excel stand-in's where Windows has no Excel (utils.excel.ExcelHost decides).
	/// </summary>
	internal sealed class DdeNative
	{
		internal const uint XTYP_ADVSTART = 0x1030;
		internal const uint XTYP_ADVSTOP = 0x8040;
		internal const uint XTYP_POKE = 0x4090;
		internal const uint XTYP_REQUEST = 0x20B0;
		internal const uint CF_TEXT = 1;

		private static readonly IDdeml standIn = utils.excel.ExcelHost.Ddeml;

		internal static uint DdeInitialize(ref uint pidInst, DdeCallback pfnCallback, uint afCmd, uint ulRes)
		{
			return standIn != null ? standIn.DdeInitialize(ref pidInst, pfnCallback, afCmd, ulRes) : User32.DdeInitialize(ref pidInst, pfnCallback, afCmd, ulRes);
		}

		internal static bool DdeUninitialize(uint idInst)
		{
			return standIn != null ? standIn.DdeUninitialize(idInst) : User32.DdeUninitialize(idInst);
		}

		internal static IntPtr DdeConnect(uint idInst, IntPtr hszService, IntPtr hszTopic, IntPtr pCC)
		{
			return standIn != null ? standIn.DdeConnect(idInst, hszService, hszTopic, pCC) : User32.DdeConnect(idInst, hszService, hszTopic, pCC);
		}

		internal static bool DdeDisconnect(IntPtr hConv)
		{
			return standIn != null ? standIn.DdeDisconnect(hConv) : User32.DdeDisconnect(hConv);
		}

		internal static IntPtr DdeCreateStringHandle(uint idInst, string psz, int iCodePage)
		{
			return standIn != null ? standIn.DdeCreateStringHandle(idInst, psz, iCodePage) : User32.DdeCreateStringHandle(idInst, psz, iCodePage);
		}

		internal static bool DdeFreeStringHandle(uint idInst, IntPtr hsz)
		{
			return standIn != null ? standIn.DdeFreeStringHandle(idInst, hsz) : User32.DdeFreeStringHandle(idInst, hsz);
		}

		internal static uint DdeQueryString(uint idInst, IntPtr hsz, StringBuilder psz, uint cchMax, int iCodePage)
		{
			return standIn != null ? standIn.DdeQueryString(idInst, hsz, psz, cchMax, iCodePage) : User32.DdeQueryString(idInst, hsz, psz, cchMax, iCodePage);
		}

		internal static uint DdeGetData(IntPtr hData, byte[] pDst, uint cbMax, uint cbOff)
		{
			return standIn != null ? standIn.DdeGetData(hData, pDst, cbMax, cbOff) : User32.DdeGetData(hData, pDst, cbMax, cbOff);
		}

		internal static bool DdeFreeDataHandle(IntPtr hData)
		{
			return standIn != null ? standIn.DdeFreeDataHandle(hData) : User32.DdeFreeDataHandle(hData);
		}

		internal static IntPtr DdeClientTransaction(byte[] pData, uint cbData, IntPtr hConv, IntPtr hszItem, uint wFmt, uint wType, uint dwTimeout, ref uint pdwResult)
		{
			return standIn != null ? standIn.DdeClientTransaction(pData, cbData, hConv, hszItem, wFmt, wType, dwTimeout, ref pdwResult) : User32.DdeClientTransaction(pData, cbData, hConv, hszItem, wFmt, wType, dwTimeout, ref pdwResult);
		}

		private static class User32
		{
			[DllImport("user32.dll", CharSet = CharSet.Ansi)]
			internal static extern uint DdeInitialize(ref uint pidInst, DdeCallback pfnCallback, uint afCmd, uint ulRes);

			[DllImport("user32.dll")]
			internal static extern bool DdeUninitialize(uint idInst);

			[DllImport("user32.dll")]
			internal static extern IntPtr DdeConnect(uint idInst, IntPtr hszService, IntPtr hszTopic, IntPtr pCC);

			[DllImport("user32.dll")]
			internal static extern bool DdeDisconnect(IntPtr hConv);

			[DllImport("user32.dll", CharSet = CharSet.Ansi)]
			internal static extern IntPtr DdeCreateStringHandle(uint idInst, string psz, int iCodePage);

			[DllImport("user32.dll")]
			internal static extern bool DdeFreeStringHandle(uint idInst, IntPtr hsz);

			[DllImport("user32.dll", CharSet = CharSet.Ansi)]
			internal static extern uint DdeQueryString(uint idInst, IntPtr hsz, StringBuilder psz, uint cchMax, int iCodePage);

			[DllImport("user32.dll")]
			internal static extern uint DdeGetData(IntPtr hData, byte[] pDst, uint cbMax, uint cbOff);

			[DllImport("user32.dll")]
			internal static extern bool DdeFreeDataHandle(IntPtr hData);

			[DllImport("user32.dll")]
			internal static extern IntPtr DdeClientTransaction(byte[] pData, uint cbData, IntPtr hConv, IntPtr hszItem, uint wFmt, uint wType, uint dwTimeout, ref uint pdwResult);
		}
	}
}
