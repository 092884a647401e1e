using System;
using System.Runtime.InteropServices;
using System.Text;

namespace utils.dde.i
{
	/// <summary>
	/// DDEML callback (DdeInitialize).
	/// </summary>
	internal delegate IntPtr DdeCallback(uint uType, uint uFmt, IntPtr hConv, IntPtr hsz1, IntPtr hsz2, IntPtr hData, uint dwData1, uint dwData2);

	/// <summary>
	/// The DDEML functions of user32.
	/// </summary>
	internal sealed class DdeNative
	{
		internal const uint XTYP_ADVSTART = 0x1030;
		internal const uint XTYP_ADVSTOP = 0x8040;
		internal const uint XTYP_POKE = 0x4090;
		internal const uint XTYP_REQUEST = 0x20B0;
		internal const uint CF_TEXT = 1;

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
