/*
 * An order message whose GetClone makes a shallow copy carrying a different order number.
 */
using System;
using core.data;
using App.Settings;

namespace core.messages
{
	/// <summary>
	/// Summary description for OpenOrderMessage.
	/// </summary>
	public class OpenOrderMessage : Message
	{
		public string Account;
		public string Symbol;
		public int BuySell;
		public string OrderNumber;
		public int OrderType;
		public float Price;
		public float Quantity;
		public int TimeInForce;
		public DateTime UTCDateTime;
		public bool Active;
		public string BoundToOrderId = StringTable.DecodeString059();
		public override int Code
		{
			get
			{
				return 27;
			}
		}
		public OpenOrderMessage GetClone()
		{
			OpenOrderMessage clone = (OpenOrderMessage)this.MemberwiseClone();
			// OrderNumber must parse as an int, else int.Parse throws; the clone's number is the
			// original plus CODE_TRAILING_STOP_MESSAGE.
			clone.OrderNumber = (int.Parse(OrderNumber)+CODE_TRAILING_STOP_MESSAGE).ToString();
			return clone;
		}
	}
}
