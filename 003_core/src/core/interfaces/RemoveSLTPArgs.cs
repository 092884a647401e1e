/*
 * Names the order and the stop-loss or take-profit kind that a remove request targets.
 */
using core.data;
using System;
using utils;

namespace core.interfaces {
    public class RemoveSLTPArgs : global::interfaces.ParamEventArgs {
				private Order order;
				private int sltpType;

				public Order Order {
						get { return order; }
				}

				public int SLTPType {
						get { return sltpType; }
				}

				public RemoveSLTPArgs(Order order, EventHandler callBack) : base(callBack) {
						// Resolves from the given order: a ParentSL wins over a ParentTP, and with
						// neither the order stays null and sltpType stays 0.
						if (order.ParentSL != null) {
								this.order = order.ParentSL;
								this.sltpType = Const.VALUE_SLTP_STOP;
						} else if (order.ParentTP != null) {
								this.order = order.ParentTP;
								this.sltpType = Const.VALUE_SLTP_LIMIT;
						}
				}

				public RemoveSLTPArgs(Order order, int sltpType, EventHandler callBack) : base(callBack) {
						this.order = order;
						this.sltpType = sltpType;
				}
		}
}
