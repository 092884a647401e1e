// Stand-in for the DDEML of user32 (the DDE client calls), which a platform without Windows' DDE can't have:
// utils.dde.i.DdeNative calls it where utils.excel.ExcelHost finds no Excel. The one DDE server it reaches is the running
// Excel stand-in: service "Excel", topic "[workbook]sheet", items "R<row>C<column>". A poke sets the cell's text, a request
// reads it (CF_TEXT or CF_UNICODETEXT). It keeps no advise loops (XTYP_ADVSTART is not processed), so it never calls back.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using utils.dde.i;

namespace Excel
{
	public class Ddeml : IDdeml
	{
		private const uint DMLERR_NO_ERROR = 0;
		private const uint DDE_FACK = 0x8000;
		private const uint XTYP_POKE = 0x4090;
		private const uint XTYP_REQUEST = 0x20B0;
		private const uint CF_TEXT = 1;
		private const uint CF_UNICODETEXT = 13;
		private const string SERVICE = "Excel";

		private class Conversation
		{
			internal uint Instance;
			internal Worksheet Sheet;
		}

		private readonly object sync = new object();
		private int lastHandle;
		private HashSet<uint> instances = new HashSet<uint>();
		private Dictionary<IntPtr, string> strings = new Dictionary<IntPtr, string>();
		private Dictionary<IntPtr, Conversation> conversations = new Dictionary<IntPtr, Conversation>();
		private Dictionary<IntPtr, byte[]> data = new Dictionary<IntPtr, byte[]>();
		private static readonly Regex topicFormat = new Regex(@"^\[(.+)\](.+)$");
		private static readonly Regex itemFormat = new Regex(@"^R(\d+)C(\d+)$", RegexOptions.IgnoreCase);

		private IntPtr NewHandle()
		{
			return new IntPtr(++lastHandle);
		}

		public uint DdeInitialize(ref uint pidInst, DdeCallback pfnCallback, uint afCmd, uint ulRes)
		{
			lock (sync)
			{
				pidInst = (uint)NewHandle().ToInt32();
				instances.Add(pidInst);
			}
			return DMLERR_NO_ERROR;
		}

		public bool DdeUninitialize(uint idInst)
		{
			lock (sync)
			{
				foreach (IntPtr conversation in new List<IntPtr>(conversations.Keys))
					if (conversations[conversation].Instance == idInst)
						conversations.Remove(conversation);
				return instances.Remove(idInst);
			}
		}

		/// <summary>
		/// Opens a conversation with the running Excel stand-in on the sheet "[workbook]sheet"; zero if there is none.
		/// </summary>
		public IntPtr DdeConnect(uint idInst, IntPtr hszService, IntPtr hszTopic, IntPtr pCC)
		{
			lock (sync)
			{
				Application application = Application.Running;
				string service, topic;
				if (!instances.Contains(idInst) || application == null || !strings.TryGetValue(hszService, out service) || !strings.TryGetValue(hszTopic, out topic)
					|| !string.Equals(service, SERVICE, StringComparison.OrdinalIgnoreCase))
					return IntPtr.Zero;
				Match match = topicFormat.Match(topic);
				Workbook workbook = match.Success ? application.Workbooks.Find(match.Groups[1].Value) : null;
				Worksheet sheet = workbook != null ? workbook.Worksheets.Find(match.Groups[2].Value) : null;
				if (sheet == null)
					return IntPtr.Zero;
				IntPtr handle = NewHandle();
				conversations.Add(handle, new Conversation { Instance = idInst, Sheet = sheet });
				return handle;
			}
		}

		public bool DdeDisconnect(IntPtr hConv)
		{
			lock (sync)
				return conversations.Remove(hConv);
		}

		public IntPtr DdeCreateStringHandle(uint idInst, string psz, int iCodePage)
		{
			lock (sync)
			{
				if (!instances.Contains(idInst) || psz == null)
					return IntPtr.Zero;
				IntPtr handle = NewHandle();
				strings.Add(handle, psz);
				return handle;
			}
		}

		public bool DdeFreeStringHandle(uint idInst, IntPtr hsz)
		{
			lock (sync)
				return strings.Remove(hsz);
		}

		public uint DdeQueryString(uint idInst, IntPtr hsz, StringBuilder psz, uint cchMax, int iCodePage)
		{
			string text;
			lock (sync)
			{
				if (!strings.TryGetValue(hsz, out text))
					return 0;
			}
			if (psz != null && cchMax > 0)
			{
				psz.Length = 0;
				psz.Append(text.Length < cchMax ? text : text.Substring(0, (int)cchMax - 1));
			}
			return (uint)text.Length;
		}

		public uint DdeGetData(IntPtr hData, byte[] pDst, uint cbMax, uint cbOff)
		{
			byte[] bytes;
			lock (sync)
			{
				if (!data.TryGetValue(hData, out bytes) || cbOff > bytes.Length)
					return 0;
			}
			if (pDst == null)
				return (uint)bytes.Length - cbOff;
			int count = (int)Math.Min(cbMax, (uint)bytes.Length - cbOff);
			Array.Copy(bytes, (int)cbOff, pDst, 0, count);
			return (uint)count;
		}

		public bool DdeFreeDataHandle(IntPtr hData)
		{
			lock (sync)
				return data.Remove(hData);
		}

		/// <summary>
		/// XTYP_POKE sets the text of the item's cell, XTYP_REQUEST returns it as a data handle; other transactions are not processed.
		/// </summary>
		public IntPtr DdeClientTransaction(byte[] pData, uint cbData, IntPtr hConv, IntPtr hszItem, uint wFmt, uint wType, uint dwTimeout, ref uint pdwResult)
		{
			pdwResult = 0;
			Conversation conversation;
			string item;
			Encoding encoding = wFmt == CF_UNICODETEXT ? Encoding.Unicode : (wFmt == CF_TEXT ? Encoding.Default : null);
			lock (sync)
			{
				if (!conversations.TryGetValue(hConv, out conversation) || !strings.TryGetValue(hszItem, out item))
					return IntPtr.Zero;
			}
			Match cell = itemFormat.Match(item);
			if (!cell.Success || encoding == null || conversation.Sheet.Workbook.Closed)
				return IntPtr.Zero;
			int row = int.Parse(cell.Groups[1].Value);
			int column = int.Parse(cell.Groups[2].Value);
			if (wType == XTYP_POKE)
			{
				string text = encoding.GetString(pData, 0, (int)Math.Min(cbData, (uint)pData.Length));
				int end = text.IndexOf('\0');
				conversation.Sheet.SetText(row, column, (end >= 0 ? text.Substring(0, end) : text).TrimEnd('\r', '\n'));
				pdwResult = DDE_FACK;
				return new IntPtr(1);
			}
			if (wType == XTYP_REQUEST)
			{
				byte[] bytes = encoding.GetBytes(conversation.Sheet.GetText(row, column) + "\r\n\0");
				lock (sync)
				{
					IntPtr handle = NewHandle();
					data.Add(handle, bytes);
					pdwResult = DDE_FACK;
					return handle;
				}
			}
			return IntPtr.Zero;
		}
	}
}
