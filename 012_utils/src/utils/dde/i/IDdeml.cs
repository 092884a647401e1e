using System;
using System.Text;

namespace utils.dde.i
{
	/// <summary>
	/// The DDEML functions DdeNative calls, as user32 has them; implemented by the Excel stand-in (stubs/Excel)
	/// where Windows' DDEML is missing (see utils.excel.ExcelHost).
	/// </summary>
	public interface IDdeml
	{
		uint DdeInitialize(ref uint pidInst, DdeCallback pfnCallback, uint afCmd, uint ulRes);
		bool DdeUninitialize(uint idInst);
		IntPtr DdeConnect(uint idInst, IntPtr hszService, IntPtr hszTopic, IntPtr pCC);
		bool DdeDisconnect(IntPtr hConv);
		IntPtr DdeCreateStringHandle(uint idInst, string psz, int iCodePage);
		bool DdeFreeStringHandle(uint idInst, IntPtr hsz);
		uint DdeQueryString(uint idInst, IntPtr hsz, StringBuilder psz, uint cchMax, int iCodePage);
		uint DdeGetData(IntPtr hData, byte[] pDst, uint cbMax, uint cbOff);
		bool DdeFreeDataHandle(IntPtr hData);
		IntPtr DdeClientTransaction(byte[] pData, uint cbData, IntPtr hConv, IntPtr hszItem, uint wFmt, uint wType, uint dwTimeout, ref uint pdwResult);
	}
}
