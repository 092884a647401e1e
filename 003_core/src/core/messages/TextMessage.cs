using System;

namespace core.messages
{
	/// <summary>
	/// Text message exchanged between a sender and a recipient, reported under the XML message
	/// code.
	/// </summary>
	public class TextMessage: XMLMessage
	{
		public string SessionId;
		public string Sender;
		public string Recepient;
		public string Text;
		public DateTime UTCDateTime;
		public override int Code { get { return CODE_XML_MESSAGE; } }

		public static string GetSessionId( TextMessage textMessage, string vendorName )
		{
			// Addition is symmetric, so swapping sender and recipient yields the same id.
			return (textMessage.Sender.GetHashCode() + textMessage.Recepient.GetHashCode()).ToString() + vendorName;
		}
	}
}
