/*
 * Keeps a named set of Connection objects and relays their events through its own, so subscribers
 * attach once to the list rather than to each connection. Add attaches forwarding handlers and
 * sets ParentList, while Remove and Clear undo both. A separate ActiveConnection list, filled by
 * callers, decides which connections StartConnect and BeginConnect try, and in what order. Traffic
 * reported by connections is counted atomically. Settings are read and applied through
 * ConnectionSettings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using utils;
using core.messages;
using g=utils.settings;
using core.data;
using App.Settings;
using States;

namespace core.connection
{
	/// <summary>
	/// Summary description for ConnectionList.
	/// </summary>
	public class ConnectionList:IEnumerable, IDisposable, g.ISettable
	{
		/// <summary>
		/// Holds connections in the order they were added, for indexing, Names and enumeration;
		/// connectionTable holds the same objects keyed by Name, and Add, Remove and Clear keep the
		/// two in step.
		/// </summary>
		private ArrayList connectionList=new ArrayList();
		private Hashtable connectionTable=new Hashtable();

		private EventHandler onConnectionLost;
		private EventHandler onConnect;

		SessionSettings sessionSettings;
		private EventHandler onDisconnect;
		
		/// <summary>
		/// Updated with Interlocked.Increment and read with Interlocked.Read, so a 64-bit count is
		/// never seen half-written on 32-bit platforms.
		/// </summary>
		private long msgIn=0;
		public long MsgIn
		{
			get
			{
				return Interlocked.Read(ref msgIn);
			}
		}
		private long msgOut=0;
		public long MsgOut
		{
			get
			{
				return Interlocked.Read(ref msgOut);
			}
		}
		public string[] Names
		{
			get
			{
				// Built from connectionList, so the names come out in the order the connections
				// were added.
				string[] res = new string[connectionList.Count];
				for(int i = 0; i<connectionList.Count; i++)
					res[i] = ((Connection)connectionList[i]).Name;
				return res;
			}
		}
		public event EventHandler OnConnectionLost
		{
			// Synchronized accessors lock on this instance, so handlers added or removed from
			// different threads are not lost; the other events use the same pattern.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{onConnectionLost+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{onConnectionLost-=value;}
		}
		void raiseOnConnectionLost(Object sender, EventArgs e)
		{
			// Forwards the original sender, so handlers receive the Connection that raised the
			// event, not this list.
			if(onConnectionLost != null)
				onConnectionLost(sender, e);
		}
		public event EventHandler OnConnect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{onConnect+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{onConnect-=value;}
		}
		void raiseOnConnect(Object sender, EventArgs e)
		{
			if(onConnect != null)
				onConnect(sender, e);
		}
		public SessionSettings SessionSettings
		{
			get
			{
				return sessionSettings;
			}
		}

		public ConnectionList(SessionSettings sessionSettings)
		{
			this.sessionSettings=sessionSettings;
		}
		public event EventHandler OnDisconnect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{onDisconnect+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{onDisconnect-=value;}
		}
		void raiseOnDisconnect(Object sender, EventArgs e)
		{
			if(onDisconnect != null)
				onDisconnect(sender, e);
		}
		void raiseOnMsgSndRcv(ISingleStream ss, MessageType mt)
		{
			// Only Input and Output are counted; any other MessageType is still forwarded to
			// subscribers but leaves both counters unchanged.
			if(mt == MessageType.Input)
				Interlocked.Increment(ref msgIn);
			else
				if(mt == MessageType.Output)
					Interlocked.Increment(ref msgOut);
			// invoke event handler
			if(onMsgSendReceived != null)
				onMsgSendReceived(ss, mt);
		}
		private MessageSndRcvDelegate onMsgSendReceived;
		void raiseMessageEvent(String vendorName, Message msg)
		{
			if(onMessage != null)
				onMessage(vendorName, msg);
		}
		private NewMessageDelegate onMessage;
		void raiseQuoteEvent(String vendorName, Message msg)
		{
			if(onQuote != null)
				onQuote(vendorName, msg);
		}
		private NewMessageDelegate onQuote;
		///<summary>	
		/// another vendor has sent quote
		///</summary>
		public event NewMessageDelegate OnQuote
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{onQuote+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{onQuote-=value;}
		}
		///<summary>	
		/// another vendor has sent message
		///</summary>
		public event NewMessageDelegate OnMessage
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{onMessage+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{onMessage-=value;}
		}
		public event MessageSndRcvDelegate OnMsgSendReceived
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{onMsgSendReceived+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{onMsgSendReceived-=value;}
		}
		public bool Contains(string name)
		{
			return connectionTable.ContainsKey(name);
		}
		public Connection Add(Connection conn)
		{
            // A duplicate name is rejected: null is returned and no handlers are attached, so
            // callers must check the result rather than assume the passed object is now in the
            // list.
            if(!connectionTable.ContainsKey(conn.Name))
            {
                conn.OnQuote+=new NewMessageDelegate(raiseQuoteEvent);
                conn.OnMessage+=new NewMessageDelegate(raiseMessageEvent);
                conn.OnMsg+=new MessageSndRcvDelegate(raiseOnMsgSndRcv);
                conn.OnConnect+=new EventHandler(raiseOnConnect);
                conn.OnDisconnect+=new EventHandler(raiseOnDisconnect);
                conn.OnConnectionLost+=new EventHandler(raiseOnConnectionLost);
                connectionList.Add(conn);
                connectionTable.Add(conn.Name, conn);
                // Links the connection back to this list; Remove, Clear and Dispose reset it to
                // null.
                conn.ParentList = this;
                return conn;
            }
            return null;
		}
		public Connection Remove(string name)
		{
			// The Hashtable indexer yields null for a missing key, so an unknown name returns null
			// and changes nothing.
			Connection conn = (Connection)connectionTable[name];
			if(conn != null)
			{
				connectionTable.Remove(conn.Name);
				// Unsubscribing with newly created delegates works because delegates compare equal
				// when their target and method match.
				conn.OnQuote-=new NewMessageDelegate(raiseQuoteEvent);
				conn.OnMessage-=new NewMessageDelegate(raiseMessageEvent);
				conn.OnMsg-=new MessageSndRcvDelegate(raiseOnMsgSndRcv);
				conn.OnConnect-=new EventHandler(raiseOnConnect);
				conn.OnDisconnect-=new EventHandler(raiseOnDisconnect);
				conn.OnConnectionLost-=new EventHandler(raiseOnConnectionLost);
				connectionList.Remove(conn);
				conn.ParentList = null;
                // Also dropped from the active list so StartConnect and BeginConnect no longer
                // pick it; Add never puts connections into that list.
                activeConnection.Remove(conn);
			}
			return conn;
		}
		public void Clear()
		{
			// Detaches every connection before both collections are emptied, so removed
			// connections no longer feed this list's events.
			foreach(Connection conn in connectionList)
			{
				conn.ParentList = null;
				conn.OnQuote-=new NewMessageDelegate(raiseQuoteEvent);
				conn.OnMessage-=new NewMessageDelegate(raiseMessageEvent);
				conn.OnMsg-=new MessageSndRcvDelegate(raiseOnMsgSndRcv);
				conn.OnConnect-=new EventHandler(raiseOnConnect);
				conn.OnDisconnect-=new EventHandler(raiseOnDisconnect);
				conn.OnConnectionLost-=new EventHandler(raiseOnConnectionLost);
			}
			connectionList.Clear();
			connectionTable.Clear();
            activeConnection.Clear();
		}
		public bool IsConnected(string vendorName)
		{
			Connection conn = (Connection)connectionTable[vendorName];
			if(conn != null)
			{
				return (conn.Connected == CONNECTED_STATE.CONNECTED);
			}
			return false;
		}
		public bool Connected
		{
			get
			{
				// True if any connection is CONNECTED; an empty list gives false.
				foreach(Connection conn in connectionList)
				{
					if(conn.Connected == CONNECTED_STATE.CONNECTED)
						return true;
				}
				return false;
			}
		}

        public bool FirstConnected
        {
            get 
            {
                // Looks only at the first active connection, not at the whole list; no active
                // connections gives false.
                Connection firstConnection= (activeConnection.Count>0) ? activeConnection[0] : null;
                return firstConnection!=null && firstConnection.Connected==CONNECTED_STATE.CONNECTED;
            }
        }

		public Connection this[int index]
		{
			get
			{
				// An index out of range returns null instead of throwing.
				if(index >= 0 && index < connectionList.Count)
					return (Connection)connectionList[index];
				return null;
			}

		}
		public Connection this[string name]
		{
			get
			{
				return (Connection)connectionTable[name];
			}
		}
		public int Count
		{
			get
			{
				return connectionList.Count;
			}
		}

		private ConnectionResultDelegate onBeforeConnecting;
		public event ConnectionResultDelegate OnBeforeConnecting
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{onBeforeConnecting+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{onBeforeConnecting-=value;}
		}
		protected virtual void CallOnBeforeConnecting(Connection conn)
		{
			if(onBeforeConnecting != null)
				onBeforeConnecting(conn);
		}
		private ConnectionResultDelegate onAfterConnecting;
		public event ConnectionResultDelegate OnAfterConnecting
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{onAfterConnecting+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{onAfterConnecting-=value;}
		}
		protected virtual void CallOnAfterConnecting(Connection conn)
		{
			if(onAfterConnecting != null)
				onAfterConnecting(conn);
		}

		private EventHandler onBeforeStartConnect;
		public event EventHandler OnBeforeStartConnect
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{onBeforeStartConnect+=value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{onBeforeStartConnect-=value;}
		}

		/// <summary>
		/// Runs on a worker thread; the state is checked again here because it may have changed
		/// between queueing and running, and only a DISCONNECTED connection is connected.
		/// </summary>
		public void BeginConnectCallback(Object state)
		{
			Connection conn = (Connection)state;
			if(conn.Connected == CONNECTED_STATE.DISCONNECTED)
			{
				CallOnBeforeConnecting(conn);
				conn.Connect();
				CallOnAfterConnecting(conn);
			}
		}
		public void BeginConnect()
		{
            if (onBeforeStartConnect != null)
                onBeforeStartConnect(this, EventArgs.Empty);
            // Walks the live active list and queues one background attempt per disconnected
            // connection, so this returns without waiting for any of them.
            foreach(Connection c in ActiveConnection)
            {
                if (c.Connected == CONNECTED_STATE.DISCONNECTED)
                {
                   SeparateThread.QueueUserWorkItem(new WaitCallback(BeginConnectCallback), c);

                }
            }

		}
        /// <summary>
        ///  connects first connection from the list of active 
        /// choosen in the Connection window 
        /// </summary>
        public Connection StartConnect()
        {
            if (onBeforeStartConnect != null)
                onBeforeStartConnect(this, EventArgs.Empty);
            // Tries only the first active connection, and only if it is DISCONNECTED; the
            // connection is returned whether or not it connected.
            Connection conn = (activeConnection.Count > 0) ? activeConnection[0] : null;
            if (conn != null && conn.Connected == CONNECTED_STATE.DISCONNECTED)
            {
                CallOnBeforeConnecting(conn);
                conn.Connect();
                CallOnAfterConnecting(conn);
            }
            return conn;
        }
		public string StartConnect(string name, bool moveToNext)
		{
			if(onBeforeStartConnect != null)
				onBeforeStartConnect(this, EventArgs.Empty);
			Connection conn = null;
			if(name != null)
			{
				// Picks the named connection, or the one after it when moveToNext is set, wrapping
				// at the end. Example: active list A, B, C with name "C" and moveToNext true gives
				// index 3, which wraps to 0, so A is tried.
				for(int i = 0; i< activeConnection.Count; i++)
				{
					Connection tempconn = activeConnection[i];
					if(tempconn.Name == name)
					{
						int index = moveToNext ? i+1 : i;
						if(index >= activeConnection.Count) index = 0;
						conn = activeConnection[index];
						break;
					}
				}
				// A name not in the active list falls back to the first active connection, the
				// same as passing null.
				if(conn == null)
					conn = (activeConnection.Count > 0) ? activeConnection[0] : null;
			}
			else
			{
				conn = (activeConnection.Count > 0) ? activeConnection[0] : null;
			}
			if(conn != null)
			{
				// Unlike the parameterless overload, this calls Connect without first checking
				// that the connection is DISCONNECTED.
				CallOnBeforeConnecting(conn);
				string connectResult = conn.Connect();
				CallOnAfterConnecting(conn);
				// On failure, background attempts are queued for every disconnected active
				// connection and null is returned; on success the chosen connection's name is
				// returned.
				if(connectResult != CONNECTED_STATE.CONNECTED)
				{
					BeginConnect();
					return null;
				}
				return conn.Name;
			}
			// With no active connections a string from StringTable is returned instead of null, so
			// callers can tell this case apart from a failed attempt.
			return StringTable.DecodeString138();//no connections
		}

		/// <summary>
		/// disconnect the specified connection
		/// </summary>
		public void Disconnect(string connectName)
		{
			// Names not in the list are ignored.
			Connection connectionToDisconnect = this[connectName];
			if(connectionToDisconnect!=null)
			{
				connectionToDisconnect.Disconnect();
			}
		}
        public void DisconnectAll()
		{
			foreach(Connection conn in connectionList)
			{
				conn.Disconnect();	
			}
		}
		public bool Disconnected
		{
			get
			{
				foreach(Connection conn in connectionList)
				{
					// True only when every connection is DISCONNECTED, so with mixed states both
					// Connected and Disconnected can be false; an empty list gives true.
					if(conn.Connected != CONNECTED_STATE.DISCONNECTED)
						return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Login details are only stored here; nothing else in this class reads them.
		/// </summary>
		private bool saveLoginPassword = false;
        public bool SaveLoginPassword
        {
            get
            {
                return saveLoginPassword;
            }
            set
            {
                saveLoginPassword = value;
            }
        }
		private string login = "";
		public string Login
		{
			get { return login; }
			set { login = value; }
		}
		private string password = "";
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        ///  Frees resources used by this object
        /// </summary>
        public void Dispose()
		{
			// Disposes each connection and clears its back-link, but the collections and
			// forwarding handlers are left as they are.
			foreach(Connection conn in connectionList)
			{
				conn.Dispose();
				conn.ParentList = null;
			}
		}
		#region ACTIVE CONNECTIONS
        /// <summary>
        /// Exposed directly so callers can fill and reorder it; the order sets which connection
        /// StartConnect tries first.
        /// </summary>
        private List<Connection> activeConnection = new List<Connection>();
        public List<Connection> ActiveConnection
        {
            get
            {
                return activeConnection;
            }
        }
		#endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Enumerates connectionList in the order of addition; adding or removing connections
            // during enumeration makes the ArrayList enumerator throw.
            return connectionList.GetEnumerator();
        }

        #endregion

        #region ISettable Members

        public bool CheckSettings(ICloneable settings)
        {
            // Only the type is checked; the contents of the settings are not inspected.
            return (settings is ConnectionSettings);
        }

        public ICloneable Settings
        {
            get
            {
                // Each read builds a new ConnectionSettings from the current state; on assignment
                // only a ConnectionSettings is applied, and anything else, including null, is
                // silently ignored.
                return new ConnectionSettings(this);
            }
            set
            {
                ConnectionSettings cls = value as ConnectionSettings;
                if(cls != null)
                    cls.Apply(this);
            }
        }

        #endregion

    }

}
