
/*
 * Carries an account's status fields as a Message with type code 44; ToString joins the customer
 * and account with a slash.
 */
namespace core.messages
{
    public class AccountStatusMessage : Message
    {
        public string BstrAccount;
        public int Role;
        public string BstrCustomer;
        public int Leverage;
        public double Balance;
        public string CrossSymbol;
        public byte CrossType;
        public float CurrencyMinChange = 0.01f;

        public override string ToString()
        {
            return BstrCustomer + " / " + BstrAccount;
        }

#region Overrides of Message

		public override int Code
		{
			get { return 44; }
		}

		#endregion
    }
}
