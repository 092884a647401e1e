/*
 * Reports an account's balance and locked sum under code 28; Pin starts with a string-table value
 * rather than null.
 */
using App.Settings;

namespace core.messages {
    public class BalanceMessage : Message {
        override public int Code {
            get {
                return 28;
            }
        }

        public double Balance;
        public double LockedSum;
        public string Pin = StringTable.DecodeString059();
    }
}
