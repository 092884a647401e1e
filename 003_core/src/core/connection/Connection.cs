/*
 * Wraps one ISingleStream behind a named, settable connection. Connect gets the stream through a
 * ResourceConverter action, subscribes to its events, fills a __Connection settings object with
 * credentials and the session's proxy values, and connects while holding _streamLocker. Incoming
 * messages are passed on through this object's events with Name as sender. Ping messages (code
 * 255) update the state string, raise the connect, disconnect and lost events and, when
 * AutoReconnect is on, start a background loop that retries Connect every five seconds. Disconnect
 * can abort a connect still in progress through a second lock, then closes and disposes the
 * stream.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using core;  //for SessionSettings
using core.interfaces;
using core.messages;
using utils;
using utils.settings;
using utils.resources;
using App.Settings;

namespace core.connection
{
    public class Connection: IDisposable, ISettable
    {
        /// <summary>
        /// Builds a new, unconnected Connection with the same configuration; it gets no stream and
        /// no ParentList, and each read of this property creates another instance.
        /// </summary>
        public Connection Copy
        {
            get
            {
                // The copy keeps the same SessionSettings reference, so later proxy changes there
                // affect both objects.
                Connection copiedConnection = new Connection(this._sessionSettings);
                copiedConnection.Name = this.Name;
                copiedConnection.AutoReconnect = this.AutoReconnect;
                copiedConnection.OrdersVendor = this.OrdersVendor;
                copiedConnection.OrdersServerURL = this.OrdersServerURL;
                copiedConnection.OrdersSSL = this.OrdersSSL;
                copiedConnection.OrdersUseLoginPwd = this.OrdersUseLoginPwd;
                copiedConnection.Login = this.Login;
                copiedConnection.Password = this.Password;
                // OrdersSettings is cloned so that editing the copy's settings does not change
                // this connection's settings.
                copiedConnection.OrdersSettings = this.OrdersSettings != null ? (ICloneable)this.OrdersSettings.Clone() : null;
                return copiedConnection;
            }
        }

        /// <summary>
        /// Only the session settings are stored here; every other value starts at its field default
        /// until set.
        /// </summary>
        public Connection(SessionSettings sessionSettings)
        {
            this._sessionSettings = sessionSettings;
        }

        private SessionSettings _sessionSettings = null;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _name = null;

        /// <summary>
        /// Setting the flag in either direction clears _needStartReconnect, so a running reconnect
        /// loop stops at its next check.
        /// </summary>
        public bool AutoReconnect
        {
            get
            {
                return _autoReconnect;
            }
            set
            {
                _autoReconnect = value;
                _needStartReconnect = false;
            }
        }
        /// <summary>
        /// Volatile because the ping handler and the reconnect worker read the flag on other
        /// threads.
        /// </summary>
        private volatile bool _autoReconnect = true;


        /// <summary>
        /// Returns 0 while no stream exists, for example before Connect or after Disconnect.
        /// </summary>
        public int ResponceTime
        {
            get { return _stream == null ? 0 : _stream.ResponseTime; }
        }
        public string OrdersVendor
        {
            get { return _ordersVendor; }
            set
            {
                _ordersVendor = value;
                // A null vendor is stored as an empty string, so Connect always passes a non-null
                // vendor to GetConnectionArgs.
                if (_ordersVendor == null) _ordersVendor = "";
            }
        }
        private string _ordersVendor = "";
        public string OrdersServerURL
        {
            get { return _ordersUrl; }
            set { _ordersUrl = value; }
        }
        private string _ordersUrl = "";

        public bool OrdersUseLoginPwd
        {
            get { return _ordersUseLoginPwd; }
            set { _ordersUseLoginPwd = value; }
        }
        private bool _ordersUseLoginPwd = false;

        public bool OrdersSSL
        {
            get { return _ordersSSL; }
            set { _ordersSSL = value; }
        }
        private bool _ordersSSL = false;

        public System.ICloneable OrdersSettings
        {
            get { return _ordersSettings; }
            set { _ordersSettings = value; }
        }
        private volatile System.ICloneable _ordersSettings;

        public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// When a parent list is set and OrdersUseLoginPwd is false, the TradesServer credentials
        /// come from this list instead of Login and Password.
        /// </summary>
        public ConnectionList ParentList
        {
            get { return _parentList; }
            set { _parentList = value; }
        }
        private ConnectionList _parentList = null;

        public string Login
        {
            get { return _tradesServerLogin; }
            set { _tradesServerLogin = value; }
        }
        private string _tradesServerLogin = "";

        public string Password
        {
            get { return _tradesServerPassword; }
            set { _tradesServerPassword = value; }
        }
        private string _tradesServerPassword = "";

        #region Public methods

        /// <summary>
        /// Subscribe, Unsubscribe and AskForInstrument are silently ignored while there is no
        /// stream.
        /// </summary>
        public virtual void Subscribe(object sender, List<SubscribeArgs> args)
        {
            if (_stream != null)
                _stream.Subscribe(sender, args);
        }
        public virtual void Unsubscribe(object sender, List<SubscribeArgs> args)
        {
            if (_stream != null)
                _stream.Unsubscribe(sender, args);
        }
        public virtual void AskForInstrument(object sender, core.interfaces.InstrumentArgs args)
        {
            if (_stream != null)
                _stream.AskForInstrument(sender, args);
        }

        /// <summary>
        /// Exposes the live stream itself, which is null whenever the connection is down.
        /// </summary>
        public ISingleStream OrderStream
        {
            get { return _stream; }
        }

        /// <summary>
        /// Returns the DecodeString032 value on success or when already connected, and the
        /// DecodeString005 value on any failure; ReconnectProg relies on this to detect success.
        /// </summary>
        public virtual string Connect()
        {
            lock (_streamLocker)
            {
                // An existing connected stream is kept, so repeated calls do not open a second
                // stream.
                if (_stream != null && _stream.Connected)
                    return StringTable.DecodeString032();

                // Shows the connecting state through the Connected property until the attempt
                // ends.
                _isConnectingCell = StringTable.DecodeString140();

                // The action handler is expected to place the new stream in
                // connectorArgs.Connection; if it leaves the value null, the code falls through to
                // the failure branch below.
                GetConnectionArgs connectorArgs = new GetConnectionArgs(_ordersVendor, _name);
                ResourceConverter.DoAction(this, StringTable.DecodeString141(), connectorArgs);
                _stream = connectorArgs.Connection;
                if (_stream != null)
                {
                    _stream.OnMessage += Stream_OnMessage;
                    _stream.OnMessageSndRcv += Stream_OnMessageSndRcv;
                    _stream.OnQuote += Stream_OnQuote;

                    // The Settings getter builds a fresh __Connection from this object, so each
                    // attempt starts from current values and resolved credentials.
                    __Connection c = (__Connection)this.Settings;
                    c.setLogin(TradesServerLogin);
                    c.setPassword(TradesServerPassword);

                    // Fixed time-out and the session's proxy values are set on every attempt,
                    // overriding whatever the settings object carried.
                    c.TimeOut = 50000;
                    c.ProxyEnabled = _sessionSettings.ProxyEnabled;
                    c.ProxyAddress = _sessionSettings.ProxyAddress;
                    c.ProxyAuthorization = _sessionSettings.ProxyAuthorization;
                    c.ProxyUser = _sessionSettings.ProxyUser;
                    c.ProxyPassword = _sessionSettings.ProxyPassword;

                    try
                    {
                        // The settings object is published under its own lock so that Disconnect,
                        // on another thread, can abort this blocking connect without waiting for
                        // _streamLocker.
                        lock (_aliveConnectionAbortableLocker)
                            _aliveConnectionAbortable = c;

                        // Blocks until the stream connects, fails or is aborted.
                        bool result = _stream.Connect(c);

                        lock (_aliveConnectionAbortableLocker)
                            _aliveConnectionAbortable = null;

                        // On success the last error and the state are both set to the success
                        // value.
                        if (result)
                        {
                            _lastError = StringTable.DecodeString032();
                            _isConnectingCell = StringTable.DecodeString032();
                            return StringTable.DecodeString032();
                        }

                        // The failure reason comes from the settings object, and the stream is
                        // then disposed and cleared so that the next Connect starts over.
                        _lastError = c.FailReason;
                        _isConnectingCell = StringTable.DecodeString005();
                        Stream_Disconnect();
                        return StringTable.DecodeString005();
                    }
                    catch (Exception e)
                    {
                        lock (_aliveConnectionAbortableLocker)
                            _aliveConnectionAbortable = null;
                        _lastError = e.Message;
                        _isConnectingCell = StringTable.DecodeString005();
                        Stream_Disconnect();
                        return StringTable.DecodeString005();
                    }
                }
                // Reached when no stream was supplied; the error text is set from DecodeString142.
                _lastError = StringTable.DecodeString142();
                _isConnectingCell = StringTable.DecodeString005();
                Stream_Disconnect();
                return StringTable.DecodeString005();
            }
        }
        
        /// <summary>
        /// Callers hold _streamLocker; the field is read once into a local so the volatile value
        /// cannot change between the null check and Dispose.
        /// </summary>
        private void Stream_Disconnect()
        {
            ISingleStream st = _stream;
            if (st != null)
                st.Dispose();
            _stream = null;
        }

        /// <summary>
        /// Takes the abort lock before the stream lock, because a running Connect holds
        /// _streamLocker until its blocking call returns.
        /// </summary>
        public virtual void Disconnect()
        {
            lock (_aliveConnectionAbortableLocker)
            {
                if (_aliveConnectionAbortable != null)
                    _aliveConnectionAbortable.Abort();
            }
            lock (_streamLocker)
            {
                // Clearing the flag first stops any reconnect loop, which otherwise would open the
                // stream again.
                _needStartReconnect = false;
                _isConnectingCell = StringTable.DecodeString005();
                _lastError = StringTable.DecodeString005();
                if (_stream != null)
                {
                    _stream.Disconnect();
                    Stream_Disconnect();
                }
            }
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// Resolved login used by Connect: the parent list's login unless OrdersUseLoginPwd is true
        /// or there is no parent, otherwise Login with null read as empty.
        /// </summary>
        public virtual string TradesServerLogin
        {
            get
            {
                if (_parentList != null && _ordersUseLoginPwd == false)
                {
                    return _parentList.Login;
                }
                return _tradesServerLogin == null ? "" : _tradesServerLogin;
            }
        }
        public virtual string TradesServerPassword
        {
            get
            {
                if (_parentList != null && _ordersUseLoginPwd == false)
                {
                    return _parentList.Password;
                }
                return _tradesServerPassword == null ? "" : _tradesServerPassword;
            }
        }

        public string LastError
        {
            get
            {
                return _lastError;
            }
        }
        private string _lastError = StringTable.DecodeString005();

        /// <summary>
        /// Reports the DecodeString005 value whenever no stream exists, whatever _isConnectingCell
        /// holds.
        /// </summary>
        public string Connected
        {
            get
            {
                if (_stream == null)
                    return StringTable.DecodeString005();
                return _isConnectingCell;
            }
        }
        private string _isConnectingCell = StringTable.DecodeString005();

        /// <summary>
        /// Synchronized accessors lock on this instance, so concurrent subscriptions do not lose
        /// handlers.
        /// </summary>
        public event System.EventHandler OnConnectionState
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _onConnectionState += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _onConnectionState -= value; }
        }

        public event System.EventHandler OnConnect
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _onConnect += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _onConnect -= value; }
        }

        public event System.EventHandler OnDisconnect
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _onDisconnect += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _onDisconnect -= value; }
        }

        public event System.EventHandler OnConnectionLost
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _onConnectionLost += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _onConnectionLost -= value; }
        }

        public event MessageSndRcvDelegate OnMsg
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _onMsg += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _onMsg -= value; }
        }

        public event NewMessageDelegate OnMessage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _onMessage += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _onMessage -= value; }
        }

        public event NewMessageDelegate OnQuote
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _onQuote += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _onQuote -= value; }
        }

        /// <summary>
        /// Returns DateTime.MinValue while there is no stream.
        /// </summary>
        public System.DateTime ServerTime
        {
            get
            {
                if (_stream != null)
                    return _stream.ServerTime;
                return System.DateTime.MinValue;
            }
        }
        #endregion

        #region Events

        private void Stream_OnQuote(string messageId, Message msg)
        {
            if (_onQuote != null)
                _onQuote(Name, msg);
        }
        /// <summary>
        /// Ping messages go through the state handling first and are then still forwarded to
        /// OnMessage like any other message.
        /// </summary>
        private void Stream_OnMessage(string messageId, Message msg)
        {
            if (msg.Code == 255) Stream_OnPing((PingMessage)msg);
            if (_onMessage != null) _onMessage(Name, msg);
        }
        private void Stream_OnMessageSndRcv(ISingleStream sender, MessageType connectionMsg)
        {
            if (_onMsg != null) _onMsg(sender, connectionMsg);
        }
        /// <summary>
        /// Maps the ping status onto the connect, disconnect and lost events; OnConnectionState
        /// then receives every non-null status, including ones matched by none of the branches.
        /// </summary>
        private void Stream_OnPing(PingMessage msg)
        {
            if ((msg.Status == StringTable.DecodeString032()) && (_onConnect != null))
            {
                if (_onConnect != null) _onConnect(this, new ConnectionStateArgs(StringTable.DecodeString032(), null));
            }
            else if (msg.Status == StringTable.DecodeString005())
            {
                _isConnectingCell = StringTable.DecodeString005();
                if (_onDisconnect != null) _onDisconnect(this, new ConnectionStateArgs(StringTable.DecodeString005(), null));
            }
            else if (msg.Status == StringTable.DecodeString139())
            {
                _isConnectingCell = StringTable.DecodeString139();
                if (_onConnectionLost != null) _onConnectionLost(this, new ConnectionStateArgs(StringTable.DecodeString139(), null));
                if (_autoReconnect) ReconnectFire();
            }
            // Raised after the specific event, so subscribers to both see the specific event
            // first.
            if ((msg.Status != null) && (_onConnectionState != null)) _onConnectionState(this, new ConnectionStateArgs(msg.Status, null));
        }
        #endregion

        #region Reconnect
        /// <summary>
        /// Runs on a worker thread: it retries Connect while the flag stays set, stops after the
        /// first success, and sleeps 5000 ms between failed attempts.
        /// </summary>
        private void ReconnectProg(object state)
        {
            while (true)
            {
                if (_needStartReconnect)
                {
                    // Connect takes _streamLocker, so a retry waits for any Connect or Disconnect
                    // running on another thread.
                    if (Connect() == StringTable.DecodeString032())
                    {
                        _needStartReconnect = false;
                        return;
                    }
                }
                else
                    return;
                Thread.Sleep(5000);
            }
        }
        /// <summary>
        /// The flag is set before the work item is queued, so the worker sees it on its first
        /// check.
        /// </summary>
        private void ReconnectFire()
        {
            _needStartReconnect = true;
            SeparateThread.QueueUserWorkItem(new WaitCallback(ReconnectProg));
        }
        private volatile bool _needStartReconnect = false;
        #endregion

        #region Dispose
        /// <summary>
        /// Disposing only disconnects; the object can still be connected again afterwards.
        /// </summary>
        public void Dispose()
        {
            Disconnect();
        }
        #endregion

        #region ISettable

        /// <summary>
        /// Accepts only __Connection instances, matching what the Settings setter applies.
        /// </summary>
        public bool CheckSettings(System.ICloneable settings)
        {
            return settings is __Connection;
        }

        /// <summary>
        /// Each read returns a new snapshot; values that are not __Connection are ignored on write.
        /// </summary>
        public System.ICloneable Settings
        {
            get
            {
                return new __Connection(this);
            }
            set
            {
                __Connection connection = value as __Connection;
                if (connection != null) connection.ApplyTo(this);
            }
        }

        #endregion

        /// <summary>
        /// _streamLocker guards the connect and teardown of the stream, and
        /// _aliveConnectionAbortableLocker guards only the settings object being connected.
        /// </summary>
        private object _streamLocker = new object();
        private object _aliveConnectionAbortableLocker = new object();
        private volatile ISingleStream _stream;
        /// <summary>
        /// Non-null only while _stream.Connect is blocking, so Disconnect has something to abort.
        /// </summary>
        private volatile __Connection _aliveConnectionAbortable = null;

        private System.EventHandler _onConnectionState;
        private System.EventHandler _onConnect;
        private System.EventHandler _onDisconnect;
        private System.EventHandler _onConnectionLost;
        private MessageSndRcvDelegate _onMsg;
        private NewMessageDelegate _onMessage;
        private NewMessageDelegate _onQuote;
    }
}
