using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace core.interfaces
{
    public class CancelOrderByAccountArgs : CancelOrderArgs
    {
        #region Fields
        private core.data.Account account;
		#endregion

		#region Properties

		/// <summary>
		/// Специальный счет для отмены
		/// </summary>
		public core.data.Account Account
		{
			get
			{
				return this.account;
			}
		}
      
		#endregion





        /// <summary>
        /// Параметры операции отмены указанного направления
        /// сделок для данного счета
        /// </summary>
        /// <param name="account">Аккауннт для котрого производить операцию</param>
        /// <param name="operation">Операция 1- покупка -1 - продажа</param>
        /// <param name="callBack">Вызов обратной связи</param>
        public CancelOrderByAccountArgs(core.data.Account account, int operation, EventHandler callBack)
            : base(new List<core.data.Order>(), callBack)
		{
			this.account = account;

			//Отбираем ордера аккаунта по указанной операции
			//buy - sell
			core.data.Order[] allOrders = this.account.OrderList;
			foreach (core.data.Order order in allOrders)
			{
				if (order.BuySell == operation)
					this.OrderList.Add(order);
			}
		}

        /// <summary>
        /// Параметры отмены всех сделок указанного аккауннта
        /// </summary>
        /// <param name="account">Аккаунт, ордера которого отменяются</param>
        /// <param name="callBack">Вызов обратной связи</param>
        public CancelOrderByAccountArgs(core.data.Account account, EventHandler callBack) :
            base(new List<core.data.Order>(), callBack)
        {
            this.account = account;

            //copy all orders of account to list of orders to cancel
            this.OrderList.AddRange(this.account.OrderList);
        }

		
    }
}
