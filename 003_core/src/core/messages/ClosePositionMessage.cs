using System;
using core.utils;

namespace core.messages
{
	/// Класс сообщения, закрывающего открытую позицию.
	public class ClosePositionMessage: Message
	{
		/// <summary>
		/// Until set, the ids are null, the price is 0 and the time is default(DateTime).
		/// </summary>
		private string openOrderId;
		private string closeOrderId;
		/// <summary>
		/// Stored as float, so the price keeps single precision only.
		/// </summary>
		private float closePrice;
		private DateTime closeTime;

		/// Символ инструмента закрываемой позиции.
		private string symbol = "";

		/// Конструктор по умолчанию.
		public ClosePositionMessage() : base()
		{
		}

		/// Идентификатор ордера открытия позиции.
		public virtual string OpenOrderId
		{
			set
			{
				this.openOrderId = value;
			}
            get { return openOrderId; }

		}

		/// Идентификатор ордера на закрытие.
		public virtual string CloseOrderId
		{
			set
			{
				this.closeOrderId = value;
			}
            get { return closeOrderId; }

		}

		/// Цена актива в момент закрытия.
		public virtual float ClosePrice
		{
			set
			{
				this.closePrice = value;
			}
            get { return closePrice; }

		}

		/// Время закрытия позиции.
		public virtual DateTime CloseTime
		{
			set
			{
				this.closeTime = value;
			}
            get { return closeTime; }

		}

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

		/// Код сообщения (всегда для данного класса).
		public override int Code
		{
			get
			{
				// This fixed code identifies the message type.
				return (int) MessageCode.ClosePositionMessage;
			}
		}
	}
}
