/*
 * Defines the base for coded messages: every subclass reports an integer Code, and the class lists
 * the known code values. IsQuote groups codes into quote data, and Quote3Message is one concrete
 * trade message carrying symbol, time, exchange, price, size and type fields.
 */
using System;

namespace core.messages
{
	public abstract class Message
	{
		public const int CODE_INITIALMESSAGE = 510;
		public const int CODE_FINALMESSAGE = 511;
		public const int CODE_SESSIONEND = 15;
		public const int CODE_PING = 255;
		public const int CODE_INSTRUMENT = 2;
		public const int CODE_INSTRUMENT_TYPE = 31;
		public const int CODE_BALANCE = 28;
		public const int CODE_USERSTATUS = 14;
		public const int CODE_ACCOUNTSTATUS = 44;
		public const int CODE_USER_GROUP = 41;
		public const int CODE_QUOTE = 1;
		public const int CODE_LEVEL2 = 102;
		public const int CODE_TRADE = 103;
		public const int CODE_OPTION = 104;
		public const int CODE_OPENPOSITION = 17;
		public const int CODE_CLOSEPOSITION = 18;
		public const int CODE_REMOVEORDER = 26;
		public const int CODE_OPENORDER = 27;
		public const int CODE_REFUSE_ORDER_CREATE = 23;
		public const int CODE_REFUSE_ORDER_EXECUTE = 24;
		public const int CODE_REFUSE_ORDER_REMOVE = 35;
		public const int CODE_TRAILING_STOP_MESSAGE = 1000;
		public const int CODE_XML_REPORT = 313;
		public const int CODE_XML_PROPERTY = 314;
		public const int CODE_XML_MESSAGE = 301;
		public const int CODE_XML_NEWS = 302;

		public abstract int Code
		{
			get;
		}

		public static bool IsQuote(Message msg)
		{
			// True for CODE_QUOTE and for the contiguous range 102 to 104 (level2, trade, option);
			// Quote3Message reports 103, so it counts as a quote. A null msg throws.
			return msg.Code == CODE_QUOTE || (msg.Code >= CODE_LEVEL2 && msg.Code <= CODE_OPTION);
		}
	}

	public class Quote3Message : Message
	{
		public string Symbol;
		public DateTime DateTime;
		public string Exchange;
		public float Price;
		public int Size;
		public int LType;

		public override int Code
		{
			get { return CODE_TRADE; }
		}
	}
}
