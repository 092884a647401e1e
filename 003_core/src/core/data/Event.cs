/*
 * Turns one report message into an event record. The report's FormattedData pairs become a
 * key-to-value table, and the constructor reads that table to find the instrument, the amount and,
 * through the trader's user, the account. Every field is set here once, and the properties only
 * return it, except OldEvent, which compares the event time with the data cache's server time.
 */
using System;
using utils;


namespace core.data
{
	/// <summary>
	/// Summary description for Event.
	/// </summary>
	public class Event : DataCacheBusinessObject
	{
		#region Constructor
		public Event(BaseDataCache dataCache, messages.ReportMessage repMessage) : base(dataCache)
		{
			this._values = new System.Collections.Hashtable();
			this._name = Const.EVENT_PREFIX + repMessage.Report.ReportId;
			this._dateTime = repMessage.Report.DateTime;
			Report report  = repMessage.Report;
			// Item 0 of each pair is the key and item 1 the value; a repeated key keeps the later
			// value.
			for (int i=0; i<report.FormattedData.Count; i++) {
				this._values[report.FormattedData[i][0]] = report.FormattedData[i][1];
			}
			this._report = report;
			// A missing key reads as null from the Hashtable, so an absent symbol leaves
			// Instrument null.
			String code = (String)Values[Const.SYMBOL_ID];
			if (!String.IsNullOrEmpty(code)) {
				this._instrument = dataCache.GetInstrumentByName(code);
			}
			String amount = (String)Values[Const.ACC_AMOUNT_SOURCE];
			if (amount != null)
			{
				double am = 0;
				if (Utils.TryParseDouble(amount, ref am))
				{
					// The source amount is divided by the lot size only when the instrument is
					// known, e.g. 500 with lot size 100 becomes 5 before rounding; the on-placing
					// amount below is never divided.
					if(this._instrument != null)
						am = am / this._instrument.LotSize;
					this._amount = Account.RoundValue(am, null);
				} else
				{
					// An amount that fails to parse is blanked in Values, so later readers see
					// null, and Amount stays 0.
					Values[Const.ACC_AMOUNT_SOURCE] = null;
				}
			} else {
				amount = (String)Values[Const.ACC_ON_PLACING];
				if (amount != null)
				{
					double am = 0;
					if (Utils.TryParseDouble(amount, ref am))
					{
						this._amount = Account.RoundValue(am, null);
					} else
					{
						Values[Const.ACC_ON_PLACING] = null;
					}
				}
			}
			String userIDText = (String)Values[Const.TRADER];
			if (userIDText != null) {
				// The trader id is upper-cased before lookup; without a matching user, Account
				// stays null.
				User user = dataCache.GetUser(userIDText.ToUpper());
				if (user != null) {
					this._account = user.Account;
				}
			}
		}
		#endregion
		#region Fields
		System.Collections.Hashtable _values;

		System.DateTime _dateTime;
		String _name;
		#endregion

		#region Properties
		/// <summary>
		/// DateTime in UTC
		/// </summary>
		public System.DateTime DateTime
		{
			get {
				return _dateTime;
			}
		}

		public bool OldEvent
		{
			get 
			{
				System.DateTime utcNow = DataCache.ServerTime;
			
				System.DateTime localNow = this.DataCache.ServerTimeZone.ToUniversalTime(utcNow);
				if (utcNow > System.DateTime.MinValue) 
				{
					TimeSpan min_delay = new TimeSpan(0, 0, 1, 0);
					// True when the two times differ by more than one minute either way, e.g. 90
					// seconds apart gives true and 30 seconds gives false; an unset server time
					// (MinValue) also counts as old.
					return (Math.Abs(_dateTime.Ticks - localNow.Ticks) > min_delay.Ticks);
				} 
				else 
				{
					return true;
				}
				
			}
		}
		public String Name
		{
			get
			{
				return _name;
			}
		}
		public System.Collections.Hashtable Values
		{
			get
			{
				return _values;
			}
		}
		Report _report;
		public Report Report {
			get {
				return _report;
			}
		}

		Account _account;
		public Account Account {
			get {
				return _account;
			}
		}
		Instrument _instrument;
		public Instrument Instrument {
			get {
				return _instrument;
			}
		}

		double _amount;
		public double Amount {
			get {
				return _amount;
			}
		}
		#endregion

	}
}
