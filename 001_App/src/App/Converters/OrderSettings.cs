/*
 * Settings action that closes positions of an alert's instrument, optionally limited to one
 * account number. The account is edited through a getter/setter pair whose drop-down comes from
 * ProviderNameConverter. Execute filters the instrument's position list by that account and sends
 * all matches to the control point in a single close request.
 */
using System.Text;
using controls.settings;
using interfaces;
using utils.settings;
using utils.resources;
using System.Collections.Generic;
using core.data;
using core.interfaces;

namespace App.Converters
{
	[SettingsAttribute("aacp", typeof(OrderSettings))]
	[ClassConverterAttribute("aacp", typeof(OrderSettings))]
	class OrderSettings : SettingsBase
	{
		/// <summary>
		/// The empty starting value makes Execute match every position, whatever its account.
		/// </summary>
		private string account = "";

		public OrderSettings(IBaseDataCacheSource actionOwner)
			: base(actionOwner)
		{ }
		public OrderSettings()
			: base(null)
		{ }
		public override object Clone()
		{
			OrderSettings posObj = new OrderSettings();
			posObj.ActionOwner = ActionOwner;
			posObj.account = account;
			return posObj;
		}

		public override string ToString()
		{
			return ResourceConverter.GetString(StringTable.TextAt1452Len10(), new object[0]);
		}

		[LocalizedDisplayName(1, "aacp_1")]
		[TypeConverterWrapper(typeof(ProviderNameConverter))]
		[XmlValueCoverter("aacp_1", typeof(string), 1)]
		public string getAccount()
		{
			return account;
		}
		[XmlValueCoverter("aacp_1", typeof(string), 2)]
		public void setAccount(string value)
		{
			account = value;
		}

		/// <summary>
		/// Closes the open positions of the alert's instrument (only those of the account, if one is set).
		/// </summary>
		internal override void Execute(IWorkSpace workSpace, IDataCacheAccessControl controlPoint, Instrument instrument, string message)
		{
			List<Position> positions = new List<Position>();
			foreach (Position position in instrument.PositionList)
			{
				// With an account set, positions whose Account is null are skipped; for example,
				// account "A1" keeps only positions whose AcctNumber equals "A1" exactly.
				if (string.IsNullOrEmpty(account) || (position.Account != null && position.Account.AcctNumber == account))
				{
					positions.Add(position);
				}
			}
			// No request is sent when nothing matched, so CheckResponse runs only after an actual
			// close call.
			if (positions.Count > 0)
			{
				ClosePositionListArgs args = new ClosePositionListArgs(positions, false, null);
				args.QuiteMode = true;
				CheckResponse(controlPoint.ClosePosition(instrument.DataCache.VendorName, this, args));
			}
		}
	}
}
