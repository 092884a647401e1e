/*
 * Holds a connection's settings in a form the settings layer can store and copy, kept apart from
 * the live Connection object. The internal constructor copies values out of a Connection and
 * ApplyTo writes them back, so a Connection round-trips through this class. The keyed
 * getter/setter pairs carry each value to and from storage. Clone gives an independent copy that
 * also clones the orders settings object. Abort and SetAbortable share a lock on the instance, so
 * an abort and a swap of the abortable target never interleave.
 */
using core.interfaces;
using utils.settings;

namespace core.connection
{
    [ClassConverter("cn", typeof(core.connection.__Connection)), controls.settings.Settings("cn", typeof(core.connection.__Connection))]
    public class __Connection:System.ICloneable
            {
                /// <summary>
                /// The current target of Abort. It may be null, in which case Abort does nothing,
                /// and it is read and written only under the instance lock.
                /// </summary>
                private IAbortable _abortable;

                public void Abort()
                {
                    // Holding the lock means SetAbortable cannot swap or clear the target between
                    // the null check and the Abort call.
                    lock(this)
                    {
                        if( _abortable != null)
                            _abortable.Abort();
                    }
                }
                /// <summary>
                /// Passing null detaches the target, so later Abort calls do nothing.
                /// </summary>
                public void SetAbortable(IAbortable value)
                {
                    lock(this)
                    {
                        _abortable = value;
                    }
                }

                public int TimeOut
                {
                    get { return _timeOut;}
                    set { _timeOut = value;}
                }
                /// <summary>
                /// Defaults to 50000. Like the proxy values below, it is copied by Clone, but the
                /// Connection constructor and ApplyTo leave it untouched.
                /// </summary>
                private int _timeOut = 50000;
                
                public string FailReason
                {
                    get { return _failReason;}
                    set { _failReason = value;}
                }
                private string _failReason;

                public bool ProxyEnabled
                {
                    get { return _proxyEnabled; }
                    set { _proxyEnabled = value; }
                }
                private bool _proxyEnabled = false;

                public string ProxyAddress
                {
                    get { return _proxyAddress; }
                    set { _proxyAddress = value; }
                }
                private string _proxyAddress = "";

                public bool ProxyAuthorization
                {
                    get { return _proxyAuth; }
                    set { _proxyAuth = value; }
                }
                private bool _proxyAuth = false;


                public string ProxyUser
                {
                    get { return _proxyUser; }
                    set { _proxyUser = value; }
                }
                private string _proxyUser = "";

                public string ProxyPassword
                {
                    get { return _proxyPassword; }
                    set { _proxyPassword = value; }
                }
                private string _proxyPassword = "";

                /// <summary>
                /// These fields mirror the Connection properties that the constructor and ApplyTo
                /// move, and the keyed accessors below expose them for storage.
                /// </summary>
                private string _name;
                private bool _autoReconnect;
                private string _ordersVendor;
                private string _ordersUrl;
                private bool _ordersSSL;
                private string _login;
                private string _password;
                private bool _ordersUseLoginPwd;
                private object _ordersSettings;

                #region serialization

        public __Connection()
        {

        }
        /// <summary>
        /// Copies each value from connection. The orders settings object is cloned rather than
        /// shared, so later edits on either side don't reach the other, and the clone must itself
        /// implement ICloneable or the cast throws InvalidCastException.
        /// </summary>
        internal __Connection(Connection connection)
        {
            this._autoReconnect = connection.AutoReconnect;
            this._login = connection.Login;
            this._name = connection.Name;
            if (connection.OrdersSettings != null)
            {
                this._ordersSettings = (System.ICloneable)connection.OrdersSettings.Clone();
            }
            else
            {
                this._ordersSettings = null;
            }
            this._ordersUrl = connection.OrdersServerURL;
            this._ordersSSL = connection.OrdersSSL;
            this._ordersUseLoginPwd = connection.OrdersUseLoginPwd;
            this._ordersVendor = connection.OrdersVendor;
            this._password = connection.Password;
        }
        /// <summary>
        /// Writes the stored values back onto connection through the getters. The orders settings
        /// object is handed over as is, not cloned, and must be null or implement ICloneable for
        /// the cast to succeed.
        /// </summary>
        internal void ApplyTo(Connection connection)
        {
            connection.Name = getName();
            connection.AutoReconnect = getAutoReconnect();
            connection.OrdersVendor = getOrdersVendor();
            connection.OrdersServerURL = getOrdersServerURL();
            connection.OrdersSSL = getOrdersSSL();
            connection.Login = getLogin();
            connection.Password = getPassword();
            connection.OrdersUseLoginPwd = getOrdersUseLoginPwd();
            connection.OrdersSettings = (System.ICloneable)getOrderSettings();
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Copies every stored value, including timeout and proxy settings, and clones the orders
        /// settings through ICloneable. The abortable target and FailReason are not copied, so the
        /// clone starts with neither.
        /// </summary>
        public object Clone()
        {
            __Connection result = new __Connection();
            result._autoReconnect = this._autoReconnect;
            result._login = this._login;
            result._name = this._name;
            if (this._ordersSettings != null)
            {
                result._ordersSettings = ((System.ICloneable)this._ordersSettings).Clone();
            }
            result._ordersUrl = this._ordersUrl;
            result._ordersSSL = this._ordersSSL;
            result._ordersUseLoginPwd = this._ordersUseLoginPwd;
            result._ordersVendor = this._ordersVendor;
            result._password = this._password;
            result._timeOut = this._timeOut;
            result._proxyEnabled = this._proxyEnabled;
            result._proxyAddress = this._proxyAddress;
            result._proxyAuth = this._proxyAuth;
            result._proxyUser = this._proxyUser;
            result._proxyPassword = this._proxyPassword;
            return result;
        }

        #endregion
        #region serialization helpers

        /// <summary>
        /// Each accessor pair shares a key, with the getter tagged 1 and the setter 2, and names
        /// the value type used for conversion.
        /// </summary>
        [XmlValueCoverter("p1", typeof(string), 1)]
        public string getName()
        {
            return _name;
        }
        [XmlValueCoverter("p1", typeof(string), 2)]
        public void setName(string value)
        {
            _name = value;
        }

        [XmlValueCoverter("p2", typeof(bool), 1)]
        public bool getAutoReconnect()
        {
            return _autoReconnect;
        }
        [XmlValueCoverter("p2", typeof(bool), 2)]
        public void setAutoReconnect(bool value)
        {
            _autoReconnect = value;
        }

        [XmlValueCoverter("p3", typeof(string), 1)]
        public string getOrdersVendor()
        {
            return _ordersVendor;
        }
        [XmlValueCoverter("p3", typeof(string), 2)]
        public void setOrdersVendor(string value)
        {
            _ordersVendor = value;
        }

        [XmlValueCoverter("p4", typeof(string), 1)]
        public string getOrdersServerURL()
        {
            return _ordersUrl;
        }
        [XmlValueCoverter("p4", typeof(string), 2)]
        public void setOrdersServerURL(string value)
        {
            _ordersUrl = value;
        }

        [XmlValueCoverter("p5", typeof(bool), 1)]
        public bool getOrdersSSL()
        {
            return _ordersSSL;
        }
        [XmlValueCoverter("p5", typeof(bool), 2)]
        public void setOrdersSSL(bool value)
        {
            _ordersSSL = value;
        }

        /// <summary>
        /// Login and password go through PasswordConverter instead of the plain value converter,
        /// under keys p6 and p7.
        /// </summary>
        [PasswordConverter("p6", 1)]
        public string getLogin()
        {
            return _login;
        }
        [PasswordConverter("p6", 2)]
        public void setLogin(string value)
        {
            _login = value;
        }

        [PasswordConverter("p7", 1)]
        public string getPassword()
        {
            return _password;
        }
        [PasswordConverter("p7", 2)]
        public void setPassword(string value)
        {
            _password = value;
        }

        [XmlValueCoverter("p8", typeof(bool), 1)]
        public bool getOrdersUseLoginPwd()
        {
            return _ordersUseLoginPwd;
        }
        [XmlValueCoverter("p8", typeof(bool), 2)]
        public void setOrdersUseLoginPwd(bool value)
        {
            _ordersUseLoginPwd = value;
        }

        /// <summary>
        /// The orders settings are stored as a plain object through ObjectConverter. ApplyTo and
        /// Clone cast it to ICloneable whenever it is not null.
        /// </summary>
        [ObjectConverter("p10", 1)]
        public object getOrderSettings()
        {
            return _ordersSettings;
        }
        [ObjectConverter("p10", 2)]
        public void setOrderSettings(object value)
        {
            _ordersSettings = value;
        }
        #endregion
    }
}
