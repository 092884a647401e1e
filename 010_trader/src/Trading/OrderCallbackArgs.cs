namespace Trading
{
	using System;

	using core.data;
	using core.interfaces;

	/// <summary>
	/// Параметры ордера с обработчиком обратного вызова
	/// </summary>
	internal class OrderCallbackArgs : OrderArgs
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="order">ордер</param>
		/// <param name="callBack">обработчик обратного вызова</param>
		public OrderCallbackArgs(Order order, EventHandler callBack) : base(order, callBack)
		{
		}
	}
}
