namespace core
{
   using System;
   using System.Data;
   using System.Collections;
   using System.Collections.Generic;
   using System.Runtime.CompilerServices;
   using global::interfaces;
   using global::utils.resources;
   using App.Settings;
   using core.utils;
   using core.data;
   using core.connection;
   using core.interfaces;
   using core.messages;

   /// <summary>
   /// This is a class that stores collection of IDataCachES where each DataCache is uniquely identified by its VendorName.
   /// </summary>
   public partial class MultiDataCache : IDisposable, IDataCacheAccessControl
   {
      /// <summary>
      /// The settings of the current session 
      /// </summary>
      private SessionSettings settings;

      /// <summary>
      /// The main data cache.
      /// </summary>
      private BaseDataCache dataCache;

      /// <summary>
      /// The connection list.
      /// </summary>
      private ConnectionList connList;

      /// <summary>
      /// Gets the settings of the current session.
      /// </summary>
      public SessionSettings Settings
      {
         get { return settings; }
      }

      /// <summary>
      /// Gets the connection list.
      /// </summary>
      public ConnectionList ConnectionList
      {
         get { return connList; }
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="MultiDataCache"/> class.
      /// </summary>
      /// <param name="settings">The settings of the current session.</param>
      /// <param name="connList">The connection list.</param>
      public MultiDataCache(SessionSettings settings, ConnectionList connList)
      {
         this.settings = settings;
         this.connList = connList;
         this.connList.OnBeforeConnecting += OnBeforeConnecting;
         this.connList.OnBeforeStartConnect += connList_OnBeforeStartConnect;
      }

      #region Dispose
      /// <summary>
      /// Releases all resources used by this instance.
      /// </summary>
      public virtual void Dispose()
      {
         this.Clear();
      }
      #endregion

      /// <summary>
      /// Gets the vendor names.
      /// </summary>
      /// <value>The vendor names.</value>
      public string[] VendorNames
      {
         get
         {
            List<string> list = new List<string>();
            foreach (string s in vendors.Keys)
               list.Add(s);
            if (list.Count <= 0)
               return new string[0];
            return list.ToArray();
         }
      }

      /// <summary>
      /// Gets the active vendors.
      /// </summary>
      /// <value>The active vendors.</value>
      public string[] ActiveVendors
      {
         get
         {
            List<string> list = new List<string>();
            foreach (Connection conn in connList.ActiveConnection)
               list.Add(conn.Name);
            return list.ToArray();
         }
      }

      internal void RefreshActiveCaches()
      {
         BaseDataCache[] caches = this.ActiveCaches;
         foreach (BaseDataCache cach in caches)
         {
            cach.RefreshUpdatedInstruments();
         }
      }

      /// <summary>
      /// Determines whether this instance is single connection.
      /// </summary>
      /// <returns>
      /// 	<c>true</c> if this instance is single connection; otherwise, <c>false</c>.
      /// </returns>
      public bool IsSingleConnection
      {
         get { return vendors.Count <= 1; }
      }

      /// <summary>
      /// Gets the data caches.
      /// </summary>
      /// <value>The data caches.</value>
      public BaseDataCache[] DataCaches
      {
         get
         {
            BaseDataCache[] list = new BaseDataCache[vendors.Count];
            vendors.Values.CopyTo(list, 0);
            return list;
         }
      }

      /// <summary>
      /// Gets the cache.
      /// </summary>
      /// <param name="vendorName">Name of the vendor.</param>
      /// <returns></returns>
      public BaseDataCache GetCache(string vendorName)
      {
         if (vendors.ContainsKey(vendorName))
            return vendors[vendorName];
         return null;
      }

      /// <summary>
      /// Gets the active caches.
      /// </summary>
      /// <value>The active caches.</value>
      public BaseDataCache[] ActiveCaches
      {
         get
         {
            List<BaseDataCache> list = new List<BaseDataCache>();
            foreach (Connection conn in connList.ActiveConnection)
            {
               if (vendors.ContainsKey(conn.Name))
                  list.Add(vendors[conn.Name]);
            }
            return list.ToArray();
         }
      }

      /// <summary>
      /// Gets the data cache from given symbol by it's vendor name.
      /// </summary>
      /// <param name="symbol">The symbol.</param>
      /// <returns></returns>
      public BaseDataCache GetDataCacheByString(string symbol)
      {
         string vendor = Helper.ParseVendorName(symbol);
         if (vendor != null && vendor != "")
            return GetDataCache(vendor);
         return dataCache;
      }

      /// <summary>
      /// Gets the data cache by it's vendor name.
      /// </summary>
      /// <param name="vendorName">Name of the vendor.</param>
      /// <returns></returns>
      public BaseDataCache GetDataCache(string vendorName)
      {
         if (vendorName != null && vendors.ContainsKey(vendorName))
            return vendors[vendorName];
         return null;
      }

      /// <summary>
      /// Gets the main data cache.
      /// </summary>
      /// <value>The D cache.</value>
      public BaseDataCache DCache
      {
         get { return dataCache; }
      }

      /// <summary>
      /// add handlers to data cache from vendors
      /// </summary>
      /// <param name="cache"></param>
      private void AddCacheHandler(BaseDataCache cache)
      {
         cache.ParentMultiCache = this;

         cache.OnAddUserEvent += AddUserEvent;
         cache.OnAddAccountEvent += AddAccountEvent;
         cache.OnAddInstrumentEvent += AddInstrumentEvent;
         cache.OnAskForInstrumentEvent += AskForInstrumentEvent;

         cache.OnSubscribeEvent += Subscribe;
         cache.OnUnsubscribeEvent += Unsubscribe;
         cache.OnHistoryReloadEvent += HistoryReloadEvent;

         cache.OnLoadEvent += OnLoad;
         cache.OnLoadStartEvent += OnLoadStart;

         cache.ConnectionStateEvent += ConnectionState;

         cache.RemoveOrderEvent += RemoveOrder;
         cache.RemoveSLOrderEvent += RemoveSLOrder;
         cache.RemoveTPOrderEvent += RemoveTPOrder;
         cache.RemovePositionEvent += RemovePosition;

         cache.AddOrderEvent += AddOrder;
         cache.AddSLOrderEvent += AddSLOrder;
         cache.AddTPOrderEvent += AddTPOrder;
         cache.AddPositionEvent += AddPosition;
         cache.RefuseOrderCreateEvent += RefuseOrderCreate;
         cache.RefuseOrderExecuteEvent += RefuseOrderExecute;
         cache.RefuseOrderRemoveEvent += RefuseOrderRemove;

         cache.OnNewsAddEvent += NewsAdd;
         cache.OnNewsRemoveEvent += NewsRemove;
         cache.OnAddTextMessageEvent += AddTextMessage;
         cache.OnAddPropertyEvent += AddProperty;

         cache.OnAddEventHistoryEvent += AddEventHistory;
      }

      private Dictionary<string, BaseDataCache> vendors = new Dictionary<string, BaseDataCache>();
      private void AddVendor(string vendor)
      {
         if (vendors.ContainsKey(vendor))
         {
            vendors[vendor].Clear();
            return;
         }
         BaseDataCache cal = new BaseDataCache(settings, vendor);
         vendors[vendor] = cal;
         AddCacheHandler(cal);
      }


      /// <summary>
      /// updates the data caches when connection lists changes
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
      void connList_OnBeforeStartConnect(object sender, EventArgs e)
      {
         List<Connection> activeConnection = connList.ActiveConnection;
         List<string> oldConnectionName = new List<string>();
         foreach (string vendor in vendors.Keys)
         {
            oldConnectionName.Add(vendor);
         }

         List<string> newConnectionName = new List<string>();

         //create missing connections
         foreach (Connection conn in activeConnection)
         {
            bool found = false;
            string name = conn.Name;
            foreach (string vendor in oldConnectionName)
            {
               if (vendor == name)
               {
                  found = true;
                  break;
               }
            }
            if (found)
            {
               oldConnectionName.Remove(name);
            }
            else
            {
               newConnectionName.Add(name);
            }
            this.AddVendor(name);
         }

         //remvoe old connection
         List<BaseDataCache> oldCaches = new List<BaseDataCache>();
         foreach (string vendor in oldConnectionName)
         {
            if (vendors.ContainsKey(vendor))
            {
               BaseDataCache cache = vendors[vendor];
               vendors.Remove(vendor);
               cache.Dispose();
               oldCaches.Add(cache);
               if (cache == dataCache)
                  dataCache = null;
            }
         }
         if (oldCaches.Count > 0)
            OnRemoveDataCache(oldCaches);
         if (activeConnection.Count > 0)
            dataCache = GetDataCache(activeConnection[0].Name);
         else
            dataCache = null;
      }

      /// <summary>
      /// Called when [before connecting].
      /// </summary>
      /// <param name="conn">The conn.</param>
      private void OnBeforeConnecting(Connection conn)
      {
         this.AddVendor(conn.Name);
      }

      /// <summary>
      /// Clears this instance.
      /// </summary>
      private void Clear()
      {
         foreach (BaseDataCache dc in vendors.Values)
         {
            dc.Dispose();
         }
         vendors.Clear();
      }

      #region send trading infomation
      internal void RouteQuote(string vendorName, Message message)
      {
         BaseDataCache dc = GetDataCache(vendorName);
         if (dc != null)
            dc.PushToQuoteQueue(message);
      }

      internal void RouteMessage(string vendorName, Message message)
      {
         BaseDataCache dc = GetDataCache(vendorName);
         if (dc != null)
            dc.PushToMessageQueue(message);
      }
      #endregion

      /// <summary>
      /// Gets the known instruments.
      /// </summary>
      /// <returns></returns>
      public Hashtable GetKnownInstruments()
      {
         Hashtable table = new Hashtable();
         BaseDataCache trader;
         foreach (string s in vendors.Keys)
         {
            trader = vendors[s];
            table[s] = trader.InstrumentNamesByType;
         }
         return table;
      }

      #region indicator handling
      public IDataCacheAccessProvider GetDataProvider(string name, int period, int basePeriod)
      {
         Instrument inst = this.GetInstrument(name);
         if (inst != null)
            return inst.GetLevel1Item(period, basePeriod);
         return null;
      }

      public IDataCacheAccessProvider GetDataIndicator(string name, IDataCacheAccessProvider dataSource, ICloneable settings)
      {
         GetObjectArgs args = new GetObjectArgs(name);
         ResourceConverter.DoAction(this, StringTable.DecodeString111(), args);
         IDataCacheAccessProvider p = args.Object as IDataCacheAccessProvider;
         if (p != null)
         {
            p.Settings = settings;
            SeriesObject series = new SeriesObject(dataSource, 0, this, null);
            for (int i = 0; i < p.SourceSeries.Length; i++)
            {
               p.SourceSeries[i].ControlProvider = this;
               series.setSeriesIndex(p.SourceSeries[i].getSeriesIndex());
               p.SetDataProvider(i, series);
            }
         }
         return p;
      }

      public IDataCacheAccessProvider GetDataIndicator(string name, SeriesObject sourceSeries, ICloneable settings)
      {
         List<SeriesObject> list = new List<SeriesObject>();
         list.Add(sourceSeries);
         return this.GetDataIndicator(name, list, settings);
      }

      public IDataCacheAccessProvider GetDataIndicator(string name, List<SeriesObject> sourceSeries, ICloneable settings)
      {
         GetObjectArgs args = new GetObjectArgs(name);
         ResourceConverter.DoAction(this, StringTable.DecodeString111(), args);
         IDataCacheAccessProvider p = args.Object as IDataCacheAccessProvider;
         if (p != null)
         {
            p.Settings = settings;
            for (int i = 0; i < p.SourceSeries.Length; i++)
            {
               SeriesObject obj = (sourceSeries != null && i < sourceSeries.Count) ? (SeriesObject)sourceSeries[i].Clone()
                  : ((sourceSeries != null && sourceSeries.Count > 0) ? (SeriesObject)sourceSeries[sourceSeries.Count - 1].Clone() : null);
               if (obj != null)
               {
                  obj.ControlProvider = this;
                  p.SetDataProvider(i, obj);
               }
            }
         }
         return p;
      }

      public IDataCacheAccessProvider GetDataIndicator(string name, List<IDataCacheAccessProvider> dataSource, ICloneable settings)
      {
         if (dataSource.Count == 1)
            return GetDataIndicator(name, dataSource[0], settings);
         GetObjectArgs args = new GetObjectArgs(name);
         ResourceConverter.DoAction(this, StringTable.DecodeString111(), args);
         IDataCacheAccessProvider p = args.Object as IDataCacheAccessProvider;
         if (p != null)
         {
            for (int i = 0; i < p.SourceSeries.Length; i++)
            {
               IDataCacheAccessProvider dcp = dataSource[0];
               int tmpSeriesIndex = (dcp != null && dcp.SeriesCount > 1) ? 1 : 0;

               SeriesObject seriesObject = new SeriesObject(dcp, tmpSeriesIndex, this, p);
               seriesObject.AvailableDataProviders = new List<IDataCacheAccessProvider>();
               seriesObject.AvailableDataProviders.AddRange(dataSource);
               p.SetDataProvider(i, seriesObject);
            }
            p.Settings = settings;
         }
         return p;
      }
      #endregion

      #region indicators

      #region indicator builder stuff
      public void SetAvailableDataProviders(IDataCacheAccessProvider dataProvider, List<IDataCacheAccessProvider> firstLevelDataSources)
      {
         List<IDataCacheAccessProvider> psList = new List<IDataCacheAccessProvider>();
         foreach (IDataCacheAccessProvider dcap in firstLevelDataSources)
         {
            SeriesObject.GetSeriesList(psList, dcap);
         }
         for (int i = 0; i < psList.Count; )
            if (SeriesObject.IsChildProvider(dataProvider, psList[i]))
               psList.RemoveAt(i);
            else
               i++;
         foreach (SeriesObject source in dataProvider.SourceSeries)
         {
            if (source.AvailableDataProviders != null)
               source.AvailableDataProviders.Clear();
            else
               source.AvailableDataProviders = new List<IDataCacheAccessProvider>();
            source.AvailableDataProviders.AddRange(psList);
         }
      }
      #endregion

      public bool RemoveDataIndicator(IDataCacheAccessProvider dataSource, bool forceDelete)
      {
         if (dataSource != null)
         {
            if (dataSource.ChildIndicators.Count > 0 && !forceDelete)
               return false;
            IDataCacheAccessProvider[] tmpChild = dataSource.ChildIndicators.ToArray();
            foreach (IDataCacheAccessProvider tmp in tmpChild)
            {
               RemoveDataIndicator(tmp, true);
            }
            SeriesObject[] tmpSeries = dataSource.SourceSeries;
            if (tmpSeries != null)
            {
               foreach (SeriesObject series in tmpSeries)
               {
                  if (series.DataProvider != null)
                     series.DataProvider.ChildIndicators.Remove(dataSource);
               }
            }
            if (RemoveIndicatorHandler != null)
               RemoveIndicatorHandler(dataSource);
            return true;
         }
         return false;
      }

      public event RemoveIndicatorDelegate OnRemoveIndicator
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add { RemoveIndicatorHandler += value; }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove { RemoveIndicatorHandler -= value; }
      }
      private RemoveIndicatorDelegate RemoveIndicatorHandler;
      #endregion

      #region user handling
      public int UsersCount
      {
         get
         {
            int count = 0;
            foreach (BaseDataCache cac in vendors.Values)
            {
               count += cac.UsersCount;
            }
            return count;
         }
      }

      public List<User> UserList
      {
         get
         {
            List<User> list = new List<User>();
            foreach (BaseDataCache cac in vendors.Values)
            {
               list.AddRange(cac.Traders);
            }
            return list;
         }
      }


      public int TradersCount
      {
         get
         {
            int count = 0;
            foreach (BaseDataCache cac in vendors.Values)
            {
               count += cac.TradersCount;
            }
            return count;
         }
      }

      public List<User> Traders
      {
         get
         {
            List<User> list = new List<User>();
            foreach (BaseDataCache cac in vendors.Values)
            {
               list.AddRange(cac.Traders);
            }
            return list;
         }
      }

      public int BrokersCount
      {
         get
         {
            int count = 0;
            foreach (BaseDataCache cac in vendors.Values)
            {
               count += cac.BrokersCount;
            }
            return count;
         }
      }

      public List<User> Brokers
      {
         get
         {
            List<User> list = new List<User>();
            foreach (BaseDataCache cac in vendors.Values)
            {
               list.AddRange(cac.Brokers);
            }
            return list;
         }
      }

      /// <summary>
      /// Gets the user.
      /// </summary>
      /// <param name="login">The login.</param>
      /// <returns></returns>
      public User GetUser(string login)
      {
         BaseDataCache cache = GetDataCacheByString(login);
         if (cache == null)
            return null;
         return cache.GetUser(Helper.RemoveVendorName(login));
      }
      #endregion

      #region account handlinge
      /// <summary>
      /// Gets the main user.
      /// </summary>
      /// <value>The main user.</value>
      public User MainUser
      {
         get
         {
            if (dataCache == null)
               return null;
            return dataCache.MainUser;
         }
      }

      /// <summary>
      /// Gets the account.
      /// </summary>
      /// <param name="accNumber">The account number.</param>
      /// <returns></returns>
      public Account GetAccount(string accNumber)
      {
         BaseDataCache cache = GetDataCacheByString(accNumber);
         if (cache != null)
         {
            accNumber = Helper.RemoveVendorName(accNumber);
            Account acc = cache.GetAccount(accNumber);
            if (acc == null)
            {
               User usr = cache.GetUser(accNumber);
               if (usr != null)
                  return usr.GetAccountByName(accNumber);
            }
            return acc;
         }
         return null;
      }

      /// <summary>
      /// Gets the number of tradable accounts.
      /// </summary>
      /// <value>The tradable account count.</value>
      public int TradableAccountsCount
      {
         get
         {
            int count = 0;
            foreach (BaseDataCache cac in vendors.Values)
            {
               count += cac.TradableAccountsCount;
            }
            return count;
         }
      }

      /// <summary>
      /// Gets the number of accounts.
      /// </summary>
      /// <value>The account count.</value>
      public int AccountsCount
      {
         get
         {
            int count = 0;
            foreach (BaseDataCache cac in vendors.Values)
            {
               count += cac.AccountCount;
            }
            return count;
         }
      }

      /// <summary>
      /// Gets the list of accounts.
      /// </summary>
      /// <value>The account list.</value>
      public List<Account> AccountList
      {
         get
         {
            List<Account> list = new List<Account>();
            foreach (BaseDataCache cac in vendors.Values)
            {
               list.AddRange(cac.AccountList);
            }
            return list;
         }
      }

      /// <summary>
      /// Gets the list of tradable accounts.
      /// </summary>
      /// <value>The tradable account list.</value>
      public List<Account> TradableAccounts
      {
         get
         {
            List<Account> list = new List<Account>();
            foreach (BaseDataCache cac in vendors.Values)
            {
               list.AddRange(cac.TradableAccounts);
            }
            return list;
         }
      }

      /// <summary>
      /// Gets the main account.
      /// </summary>
      /// <value>The main account.</value>
      public Account MainAccount
      {
         get
         {
            if (dataCache == null)
               return null;
            return dataCache.MainAccount;
         }
      }

      /// <summary>
      /// Gets the main accounts.
      /// </summary>
      /// <value>The main accounts.</value>
      public List<Account> MainAccounts
      {
         get
         {
            if (dataCache == null)
               return new List<Account>();
            return dataCache.MainAccounts;
         }
      }

      public bool SingleAccount
      {
         get
         {
            List<Account> accounts = dataCache == null ? new List<Account>() : dataCache.TradableAccounts;
            return dataCache != null && vendors.Count == 1 && accounts.Count == 1;
         }
      }
      #endregion

      #region position handling
      /// <summary>
      /// Gets the number of positions.
      /// </summary>
      /// <value>The position count.</value>
      public int PositionsCount
      {
         get
         {
            int count = 0;
            foreach (BaseDataCache cac in vendors.Values)
            {
               count += cac.PositionsCount;
            }
            return count;
         }
      }

      /// <summary>
      /// Gets the position list.
      /// </summary>
      /// <value>The position list.</value>
      public List<Position> PositionList
      {
         get
         {
            List<Position> list = new List<Position>();
            foreach (BaseDataCache cac in vendors.Values)
            {
               foreach (Position pos in cac.PositionsList)
                  list.Add(pos);
            }
            return list;
         }
      }

      /// <summary>
      /// Gets the position.
      /// </summary>
      /// <param name="posId">Name of the position.</param>
      /// <returns></returns>
      public Position GetPosition(string posId)
      {
         BaseDataCache cache = GetDataCacheByString(posId);
         if (cache != null)
         {
            return cache.GetPositionById(Helper.RemoveVendorName(posId));
         }
         return null;
      }
      #endregion

      #region order handling
      /// <summary>
      /// Gets the number of orders.
      /// </summary>
      /// <value>The order count.</value>
      public int OrdersCount
      {
         get
         {
            int count = 0;
            foreach (BaseDataCache cac in vendors.Values)
            {
               count += cac.OrdersCount;
            }
            return count;
         }
      }

      /// <summary>
      /// Gets the order list.
      /// </summary>
      /// <value>The order list.</value>
      public List<Order> OrderList
      {
         get
         {
            List<Order> list = new List<Order>();
            foreach (BaseDataCache cac in vendors.Values)
            {
               list.AddRange(cac.OrderList);
            }
            return list;
         }
      }

      /// <summary>
      /// Gets the order.
      /// </summary>
      /// <param name="orderId">The order id.</param>
      /// <returns></returns>
      public Order GetOrder(string orderId)
      {
         BaseDataCache cache = GetDataCacheByString(orderId);
         if (cache != null)
         {
            return cache.GetOrderById(Helper.RemoveVendorName(orderId));
         }
         return null;
      }
      #endregion

      #region news handling
      /// <summary>
      /// Gets the number of news.
      /// </summary>
      /// <value>The news count.</value>
      public int NewsCount
      {
         get
         {
            int count = 0;
            foreach (BaseDataCache cac in vendors.Values)
            {
               count += cac.NewsCount;
            }
            return count;
         }
      }

      /// <summary>
      /// Gets the news list.
      /// </summary>
      /// <value>The news list.</value>
      public List<News> NewsList
      {
         get
         {
            List<News> list = new List<News>();
            foreach (BaseDataCache cac in vendors.Values)
            {
               foreach (News nws in cac.NewsList)
                  list.Add(nws);
            }
            return list;
         }
      }
      #endregion

      /// <summary>
      /// Gets the instrument list.
      /// </summary>
      /// <value>The instrument list.</value>
      public List<Instrument> InstrumentList
      {
         get
         {
            List<Instrument> list = new List<Instrument>();
            foreach (BaseDataCache cac in vendors.Values)
            {
               list.AddRange(cac.InstrumentList);
            }
            list.Sort();
            return list;
         }
      }

      /// <summary>
      /// Gets the instrument.
      /// </summary>
      /// <param name="name">The name.</param>
      /// <returns></returns>
      public Instrument GetInstrument(string name)
      {
         BaseDataCache cache = GetDataCacheByString(name);
         if (cache != null)
            return cache.GetInstrumentByName(Helper.RemoveVendorName(name));
         if (dataCache != null)
            return dataCache.GetInstrumentByName(Helper.RemoveVendorName(name));
         return null;
      }

      #region connection handling
      /// <summary>
      /// Determines whether the connection is connected.
      /// </summary>
      /// <param name="vendorName">Name of the vendor.</param>
      /// <returns></returns>
      public bool IsConnected(string vendorName)
      {
         return connList.IsConnected(vendorName);
      }

      /// <summary>
      /// Gets a value indicating whether this instance is connected to any connection.
      /// </summary>
      /// <value><c>true</c> if this instance is connected; otherwise, <c>false</c>.</value>
      public bool Connected
      {
         get { return connList.Connected; }
      }
      #endregion

      #region order handling
      /// <summary>
      /// Places the order.
      /// </summary>
      /// <param name="vendorName">Name of the vendor.</param>
      /// <param name="sender">The sender.</param>
      /// <param name="args">The <see cref="core.PlaceOrderArgs"/> instance containing the event data.</param>
      /// <returns>instance of ResponseEventArgs class</returns>
      public ResponseEventArgs PlaceOrder(string vendorName, object sender, ParamEventArgs args)
      {
         Connection conn = connList[vendorName];
         if (conn != null)
         {
            if (conn.OrderStream != null)
               return conn.OrderStream.PlaceOrder(sender, args);
            return new ResponseEventArgs(ResponseTypes.NotSupported, StringTable.DecodeString109());
         }
         return new ResponseEventArgs(ResponseTypes.UnableToConnect, StringTable.DecodeString110());
      }

      /// <summary>
      /// Replaces the order.
      /// </summary>
      /// <param name="vendorName">Name of the vendor.</param>
      /// <param name="sender">The sender.</param>
      /// <param name="args">The <see cref="core.PlaceOrderArgs"/> instance containing the event data.</param>
      /// <returns>instance of ResponseEventArgs class</returns>
      public ResponseEventArgs ReplaceOrder(string vendorName, object sender, ParamEventArgs args)
      {
         Connection conn = connList[vendorName];
         if (conn != null)
         {
            if (conn.OrderStream != null)
               return conn.OrderStream.ReplaceOrder(sender, args);
            return new ResponseEventArgs(ResponseTypes.NotSupported, StringTable.DecodeString109());
         }
         return new ResponseEventArgs(ResponseTypes.UnableToConnect, StringTable.DecodeString110());
      }

      /// <summary>
      /// Closes the position.
      /// </summary>
      /// <param name="vendorName">Name of the vendor.</param>
      /// <param name="sender">The sender.</param>
      /// <param name="args">The <see cref="core.ClosePositionArgs"/> instance containing the event data.</param>
      /// <returns>instance of ResponseEventArgs class</returns>
      public ResponseEventArgs ClosePosition(string vendorName, object sender, ParamEventArgs args)
      {
         Connection conn = connList[vendorName];
         if (conn != null)
         {
            if (conn.OrderStream != null)
               return conn.OrderStream.ClosePosition(sender, args);
            return new ResponseEventArgs(ResponseTypes.NotSupported, StringTable.DecodeString109());
         }
         return new ResponseEventArgs(ResponseTypes.UnableToConnect, StringTable.DecodeString110());
      }

      /// <summary>
      /// Cancels the order.
      /// </summary>
      /// <param name="vendorName">Name of the vendor.</param>
      /// <param name="sender">The sender.</param>
      /// <param name="args">The <see cref="core.CancelOrderArgs"/> instance containing the event data.</param>
      /// <returns>instance of ResponseEventArgs class</returns>
      public ResponseEventArgs CancelOrder(string vendorName, object sender, ParamEventArgs args)
      {
         Connection conn = connList[vendorName];
         if (conn != null)
         {
            if (conn.OrderStream != null)
               return conn.OrderStream.CancelOrder(sender, args);
            return new ResponseEventArgs(ResponseTypes.NotSupported, StringTable.DecodeString109());
         }
         return new ResponseEventArgs(ResponseTypes.UnableToConnect, StringTable.DecodeString110());
      }

      /// <summary>
      /// Sets the action.
      /// </summary>
      /// <param name="vendorName">Name of the vendor.</param>
      /// <param name="sender">The sender.</param>
      /// <param name="args">The <see cref="core.OrderActionArgs"/> instance containing the event data.</param>
      /// <returns>instance of ResponseEventArgs class</returns>
      public ResponseEventArgs SetAction(string vendorName, object sender, ParamEventArgs args)
      {
         Connection conn = connList[vendorName];
         if (conn != null)
         {
            if (conn.OrderStream != null)
               return conn.OrderStream.SetAction(sender, args);
            return new ResponseEventArgs(ResponseTypes.NotSupported, StringTable.DecodeString109());
         }
         return new ResponseEventArgs(ResponseTypes.UnableToConnect, StringTable.DecodeString110());
      }

      /// <summary>
      /// Gets the report.
      /// </summary>
      /// <param name="vendorName">Name of the vendor.</param>
      /// <param name="sender">The sender.</param>
      /// <param name="args">The <see cref="GetReportArgs"/> instance containing the event data.</param>
      /// <returns>Instance of ResponseEventArgs class</returns>
      public ResponseEventArgs GetReport(string vendorName, object sender, ParamEventArgs args)
      {
         GetReportArgs grargs = (GetReportArgs)args;
         Connection conn = connList[vendorName];
         if (conn != null)
         {
            if (conn.OrderStream != null)
               return conn.OrderStream.GetReport(sender, args);
            return new ResponseEventArgs(ResponseTypes.NotSupported, StringTable.DecodeString109());
         }
         return new ResponseEventArgs(ResponseTypes.UnableToConnect, StringTable.DecodeString110());
      }

      /// <summary>
      /// Gets the server time.
      /// </summary>
      /// <param name="vendorName">Name of the vendor.</param>
      /// <returns></returns>
      public DateTime GetServerTime(string vendorName)
      {
         Connection conn = connList[vendorName];
         if (conn != null)
            return conn.ServerTime;
         return DateTime.MinValue;
      }
      #endregion
   }
}
