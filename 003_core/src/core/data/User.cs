/*
 * Holds one client's identity, taken from a status message, and the accounts linked to it. The
 * Status and LockedByLogin setters raise the Update event after storing the value, while
 * ClientType and GroupId change silently. Account names are matched against the login and the
 * account numbers through the Helper parsing routines, with an optional vendor suffix in
 * parentheses that must match the data cache's vendor. Users sort by login.
 */
using System;
using System.Collections.Generic;
using core.messages;
using utils;
using core.utils;
using System.Runtime.CompilerServices;


namespace core.data {
	public class User: DataCacheBusinessObject, IComparable<User> {
		#region Events
		EventHandler _UpdateListeners;
		
		public event EventHandler Update {
			// The add and remove accessors are synchronized on the instance, so concurrent
			// subscriptions don't overwrite each other.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				_UpdateListeners += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				_UpdateListeners -= value;
			}
		}
		#endregion
		#region Event Dispatch Handlers
		/// <summary>
		/// Raises Update with this user as sender; nothing happens when no handler is attached.
		/// </summary>
		public virtual void OnUpdate() { if (_UpdateListeners != null) _UpdateListeners(this, EventArgs.Empty); } 
		#endregion
		#region Methods
        public User(UserStatusMessage userStMsg, BaseDataCache dataCache) : base(dataCache)
        {
            this._pin = userStMsg.Pin;
			this._clientType = userStMsg.ClientType;
            this._role = userStMsg.Role;
            this._status = userStMsg.Status;
            this._login = userStMsg.Login;
            this._groupId = userStMsg.GroupId;
        }
		#endregion
		#region Properties
		String _pin;
		/// <summary>
		/// Возвращает пин клиента
		/// </summary>
		public String Pin
		{
			get {
				return _pin;
			}
		}

		int _role;
		/// <summary>
		/// Возвращает роль клиента. Не может выступать в качестве владельца Account
		/// </summary>
		public int Role 
		{
			get {
				return _role;
			}
		}

		int _status;
		/// <summary>
		/// Возвращает статус клиента
		/// </summary>
		public int Status
		{
			get {
				return _status;
			}
			set {
				_status = value;
				OnUpdate();
			}
		}

		string _login;
		/// <summary>
		/// Возвращает логин клиента
		/// </summary>
		public virtual String Login
		{
			get {
				return _login;
			}
		}

		int _clientType;
		public virtual int ClientType {
			get {
				return _clientType;
			}
			set {
				_clientType = value;
			}
		}
		string lockedByLogin = "";
		public virtual string LockedByLogin
		{
			get {
				return lockedByLogin;
			}
			set {
				lockedByLogin = value;
				OnUpdate();
			}
		}


		int _groupId;
		public int GroupId {
			get {
				return _groupId;
			}
			set {
				_groupId = value;
			}
		}

		#endregion
		#region Accounts
		List<Account> _accounts = new List<Account>();

		public Account Account {
			get {
				return _accounts.Count > 0 ? _accounts[0] : null;
			}
		}

		public List<Account> Accounts {
			get {
				return _accounts;
			}
		}

		public Account GetAccountByName(String name)
		{
			// A vendor suffix such as "(Srv)" must equal the data cache's vendor, and without a
			// data cache any suffixed name fails; the suffix is then stripped.
			String vendorName = Helper.ParseVendorName(name);
			if(!String.IsNullOrEmpty(vendorName)){
				if (DataCache != null){
				if (DataCache.VendorName != vendorName)
					return null;
				}
				else
					return null;
				name = Helper.RemoveVendorName(name);
			}
			// Only the part after the colon is kept, e.g. "login:123" gives "123"; a part equal to
			// the login picks the first account, and any other part is matched to an account
			// number.
			String accNumber = Helper.ParseLoginAccNumber(name, false);
			if (accNumber != ""){
				if (accNumber == this.Login) {
					if(_accounts.Count > 0)
						return _accounts[0];
				}
				else {
					for (int i = 0; i < _accounts.Count; i++){
						Account acc = _accounts[i];
						if (acc.AcctNumber == accNumber)
							return acc;
					}
				}
			}
			return null;
		}

		public String[] GetAccountNames() {
			// With several accounts, each name is the login, the separator and the account number;
			// a single account is named by the login alone; both forms carry the vendor name.
			if (_accounts.Count > 1)
			{
				var v = new List<string>();
				foreach(Account acc in _accounts)
				{
					v.Add(_login + Const.ACCOUNT_PART_NAME_SEPARATOR + acc.AcctNumber + GetVendorName());
				}
				return v.ToArray();
			} 
			if (_accounts.Count == 1)
				return new String[] { _login + GetVendorName() };
			return new String[0];
		}
		#endregion
		#region Properties
		public virtual String FullLogin {
			get {
				return ToString();
			}
		}
		#endregion
		#region Methods
		public override string ToString() {
			return Login + GetVendorName();
		}

		#region Implementation of IComparable
		public int CompareTo(User other) {
			// Ordering uses String.Compare on the login, which is culture-sensitive.
			return String.Compare(_login, other._login);
		}
		#endregion

		#endregion
	}
}
