/*
 * Builds close-position request arguments from an account: one constructor takes only the
 * positions on one side, the other takes all of them.
 */
using System;
using System.Collections.Generic;
using core.data;
using interfaces;

namespace core.interfaces
{
		public class ClosePositionByAccountArgs : ClosePositionListArgs
		{
				public ClosePositionByAccountArgs(Account acc, int operation, bool mutual, EventHandler callBack) : base(new List<core.data.Position>(), mutual, callBack)
				{
						account = acc;
						this.operation = operation;
						// Keeps only positions whose BuySell equals operation, in the account's
						// list order.
						foreach (Position pos in acc.PositionList)
								if (pos.BuySell == operation)
										this.PositionList.Add(pos);
				}

				public ClosePositionByAccountArgs(Account acc, bool mutual, EventHandler callBack) : base(new List<core.data.Position>(), mutual, callBack)
				{
						account = acc;
						// operation stays 0 here, so ToString's result depends on whether 0 equals
						// Const.VALUE_BUY.
						this.PositionList.AddRange(acc.PositionList);
				}

				public Account Account
				{
						get { return account; }
				}

				public int Operation
				{
						get { return operation; }
				}

				public override string ToString()
				{
						if(operation == Const.VALUE_BUY)
								return "Close long positions";
						return "Close short positions";
				}

				#region Private members

				private Account account;
				private int operation;

				#endregion
		}
}
