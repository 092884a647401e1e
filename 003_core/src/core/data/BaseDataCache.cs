/*
 * Keeps one vendor's client-side copy of a trading session: users, groups, accounts, instruments
 * and their types, orders, positions, trailing stops, news, chat messages, server properties and
 * event history. It raises events as that state changes. Quote messages enter through
 * PushToQuoteQueue and reach update. All other messages enter through PushToMessageQueue and reach
 * tslProcessor_Process, which dispatches on Code to the update methods that fill the synchronized
 * tables and link objects both ways. The property that marks server initialisation done sets
 * Loaded, which removes broken order bindings, raises OnLoadEvent and starts a background thread
 * that refreshes changed accounts and adjusts quote subscriptions. An offline ping clears trading
 * state and stops that thread, while Dispose shuts the queues before tearing the tables down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using utils;
using System.Drawing;
using global::controls;
using System.ComponentModel.Design;
using System.Threading;
using System.Runtime.CompilerServices;

using global::System.Diagnostics;
using core.messages;
using interfaces;
using core.interfaces;
using TrailingStopMessages;
using App.Settings;
using core.utils;
using core;
using utils.resources;




namespace core.data
{
	public class BaseDataCache : IDisposable

	{
		/// <summary>
		/// Guards creation and stopping of updateAccountsThread, so the Loaded setter and Dispose
		/// cannot start two updater threads or stop the same one twice.
		/// </summary>
		private object lockObj = new object();

		private Thread updateAccountsThread = null;
		/// <summary>
		/// Pass counter for updater; it is read and incremented only on the updater thread, and it
		/// decides which passes also run subsribeUnsubscribeInstruments.
		/// </summary>
		private int updateAccountsThreadCounter = 0;

		#region Events
		#region event OnAddUserEvent

		event UserDelegate onAddUserEvent;

		/// <summary>
		/// The custom accessors are marked Synchronized, which locks this instance, so subscribers
		/// can be added or removed from any thread without losing a concurrent change; most events
		/// below repeat the pattern.
		/// </summary>
		public event UserDelegate OnAddUserEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onAddUserEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onAddUserEvent -= value; }
		}

		/// <summary>
		/// Called by UpdateUserStatus only for a login not yet cached, after the user is filed
		/// under traders or brokers.
		/// </summary>
		protected virtual void
			OnAddUser(User user)
		{
			if (onAddUserEvent != null)
				onAddUserEvent(this, user);

		}



		#endregion

		#region event OnAddAccountEvent

		event AccountDelegate onAddAccountEvent;

		public event AccountDelegate OnAddAccountEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onAddAccountEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onAddAccountEvent -= value; }
		}

		/// <summary>
		/// Raised by UpdateAccountStatus for an account seen for the first time, after it has been
		/// linked to its user; later status messages raise account.OnChange instead.
		/// </summary>
		protected virtual void
			OnAddAccount(Account acc)
		{
			if (onAddAccountEvent != null)
				onAddAccountEvent(this, acc);

		}



		#endregion


		#region event OnAddInstrumentEvent

		event InstrumentDelegate onAddInstrumentEvent;

		public event InstrumentDelegate OnAddInstrumentEvent
		{

			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onAddInstrumentEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onAddInstrumentEvent -= value; }
		}

		/// <summary>
		/// Wraps the instrument in InstrumentArgs; raised from updateInstrument for a newly
		/// announced instrument and from GetInstrumentByName for one created on demand.
		/// </summary>
		protected virtual void
			OnAddInstrument(Instrument instr)
		{
			if (null != onAddInstrumentEvent)
				onAddInstrumentEvent(this, new InstrumentArgs(instr));


		}




		#endregion

		#region event OnAskForInstrumentEvent

		event InstrumentDelegate onAskForInstrumentEvent;

		public event InstrumentDelegate OnAskForInstrumentEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onAskForInstrumentEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onAskForInstrumentEvent -= value; }
		}

		/// <summary>
		/// Raised only by GetInstrumentByName, right after OnAddInstrument, when a name was
		/// requested that the cache did not hold.
		/// </summary>
		protected virtual void
			OnAskForInstrument(Instrument instr)
		{
			if (null != onAskForInstrumentEvent)
				onAskForInstrumentEvent(this, new InstrumentArgs(instr));
		}


		#endregion

		#region event OnSubscribeEvent

		event SubsribeDelegate onSubscribeEvent;

		public event SubsribeDelegate OnSubscribeEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onSubscribeEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onSubscribeEvent -= value; }
		}

		/// <summary>
		/// Raised from onSubscribeHistory on a work item queued through SeparateThread, not on the
		/// message queue, with the instruments whose quote status asked for a subscription.
		/// </summary>
		protected virtual void
			OnSubscribe(List<SubscribeArgs> args)
		{
			if (null != onSubscribeEvent)
				onSubscribeEvent(this, args);
		}


		#endregion

		#region event OnUnsubscribeEvent

		event SubsribeDelegate onUnsubscribeEvent;

		public event SubsribeDelegate OnUnsubscribeEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onUnsubscribeEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onUnsubscribeEvent -= value; }
		}

		/// <summary>
		/// Mirror of OnSubscribe, raised from onUnsubscribeHistory for instruments whose quote
		/// status returned -1.
		/// </summary>
		protected virtual void
			OnUnsubscribe(List<SubscribeArgs> args)
		{
			if (null != onUnsubscribeEvent)
				onUnsubscribeEvent(this, args);

		}


		#endregion

		#region event OnHistoryReloadEvent

		event HistoryReloadDelegate onHistoryReloadEvent;

		public event HistoryReloadDelegate OnHistoryReloadEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onHistoryReloadEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onHistoryReloadEvent -= value; }
		}

		/// <summary>
		/// Raised from onSubscribeInstrument once subscribed instruments have produced history
		/// requests, and by RaiseHistoryReload for other classes.
		/// </summary>
		protected virtual void
			OnHistoryReload(List<GetHistoryArgs> args)
		{
			if (null != onHistoryReloadEvent)
				onHistoryReloadEvent(this, args);


		}



		#endregion

		#region event OnLoadEvent

		event EventHandler onLoadEvent;

		public event EventHandler OnLoadEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onLoadEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onLoadEvent -= value; }
		}

		/// <summary>
		/// Calls each handler separately and swallows any exception it throws, so one failing
		/// listener cannot stop the others from learning that loading finished; no other raiser in
		/// this class does this.
		/// </summary>
		protected virtual void
			OnLoad(EventArgs e)
		{
			if (null != onLoadEvent)
			{
				Delegate[] EventList;
				EventHandler ev;

				EventList = onLoadEvent.GetInvocationList();
				foreach (var d in EventList)
				{
					ev = (EventHandler)d;
					try
					{
						ev(this, e);
					}
					catch (Exception)
					{
					}

				}
			}
		}


		#endregion

		#region event OnLoadStartEvent

		event EventHandler onLoadStartEvent;

		public event EventHandler OnLoadStartEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onLoadStartEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onLoadStartEvent -= value; }
		}

		protected virtual void
			OnLoadStart(EventArgs e)
		{
			if (null != onLoadStartEvent)
				onLoadStartEvent(this, e);
		}


		#endregion

		#region event OnConnectionDelegate

		event OnConnectionDelegate connectionStateEvent;

		public event OnConnectionDelegate ConnectionStateEvent
		{

			[MethodImpl(MethodImplOptions.Synchronized)]
			add { connectionStateEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { connectionStateEvent -= value; }


		}

		/// <summary>
		/// Raised from updatePing after connectionState has been stored and, for the offline state,
		/// after the cache was cleared and unloaded.
		/// </summary>
		protected virtual void
			OnConnectionState(ConnectionStateArgs args)
		{
			if (null != connectionStateEvent)
			{
				connectionStateEvent(this, args);
			}
		}


		#endregion

		#region event RemoveOrderEvent

		event OrderDelegate removeOrderEvent;

		public event OrderDelegate RemoveOrderEvent
		{

			[MethodImpl(MethodImplOptions.Synchronized)]
			add { removeOrderEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { removeOrderEvent -= value; }
		}

		protected virtual void
			OnRemoveOrder(Order order)
		{
			if (removeOrderEvent != null)
				removeOrderEvent(
					this,
					order);

		}



		#endregion

		#region event RemoveSLOrderEvent

		event OrderDelegate removeSLOrderEvent;

		public event OrderDelegate RemoveSLOrderEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { removeSLOrderEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { removeSLOrderEvent -= value; }
		}

		protected virtual void
			OnRemoveSLOrder(Order order)
		{
			if (removeSLOrderEvent != null)
				removeSLOrderEvent(this, order);
		}



		#endregion

		#region event RemoveTPOrderEvent

		event OrderDelegate removeTPOrderEvent;

		public event OrderDelegate RemoveTPOrderEvent
		{

			[MethodImpl(MethodImplOptions.Synchronized)]
			add { removeTPOrderEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { removeTPOrderEvent -= value; }
		}

		protected virtual void
			OnRemoveTPOrder(Order order)
		{
			if (removeTPOrderEvent != null)
				removeTPOrderEvent(this, order);
		}



		#endregion

		/// <summary>
		/// Routes by ParentSL: an order with a stop-loss parent raises RemoveSLOrderEvent, and any
		/// other order raises RemoveTPOrderEvent. closeOrder decides by the parent's SLOrder and
		/// TPOrder slots instead.
		/// </summary>
		internal void
			RaiseRemovedOrder(Order order)
		{
			if (order.ParentSL != null)
				OnRemoveSLOrder(order);
			else
				OnRemoveTPOrder(order);

		}

		#region event RemovePositionEvent

		event PositionDelegate removePositionEvent;

		public event PositionDelegate RemovePositionEvent
		{

			[MethodImpl(MethodImplOptions.Synchronized)]
			add { removePositionEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { removePositionEvent -= value; }
		}

		protected virtual void
			OnRemovePosition(Position position)
		{
			if (removePositionEvent != null)
				removePositionEvent(this, position);



		}



		#endregion

		#region event AddOrderEvent

		event OrderDelegate addOrderEvent;

		public event OrderDelegate AddOrderEvent
		{


			[MethodImpl(MethodImplOptions.Synchronized)]
			add { addOrderEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { addOrderEvent -= value; }
		}

		protected virtual void
			OnAddOrder(Order order)
		{

			if (addOrderEvent != null)
				addOrderEvent(
					this,
					order);

		}



		#endregion

		#region event AddSLOrderEvent

		event OrderDelegate addSLOrderEvent;

		public event OrderDelegate AddSLOrderEvent
		{



			[MethodImpl(MethodImplOptions.Synchronized)]
			add { addSLOrderEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { addSLOrderEvent -= value; }
		}

		protected virtual void
			OnAddSLOrder(Order order)
		{

			if (addSLOrderEvent != null)
				addSLOrderEvent(this, order);
		}



		#endregion

		#region event AddTPOrderEvent

		event OrderDelegate addTPOrderEvent;

		public event OrderDelegate AddTPOrderEvent
		{



			[MethodImpl(MethodImplOptions.Synchronized)]
			add { addTPOrderEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { addTPOrderEvent -= value; }
		}

		protected virtual void
			OnAddTPOrder(Order order)
		{

			if (addTPOrderEvent != null)
				addTPOrderEvent(this, order);
		}



		#endregion

		/// <summary>
		/// Same split as RaiseRemovedOrder, for additions; an order without ParentSL is reported as
		/// take-profit.
		/// </summary>
		internal void
			RaiseAddedOrder(Order order)
		{
			if (order.ParentSL != null)
				OnAddSLOrder(order);
			else
				OnAddTPOrder(order);

		}

		#region event AddPositionEvent

		event PositionDelegate addPositionEvent;

		public event PositionDelegate AddPositionEvent
		{



			[MethodImpl(MethodImplOptions.Synchronized)]
			add { addPositionEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { addPositionEvent -= value; }
		}

		protected virtual void
			OnAddPosition(Position position)
		{

			if (addPositionEvent != null)
				addPositionEvent(this, position);

		}



		#endregion

		#region event RefuseOrderCreateEvent

		/// <summary>
		/// Plain field-like event, unlike the synchronized ones above; raised when a message with
		/// code 23 reaches onCreateOrderRefused.
		/// </summary>
		public event EventHandler<OrderExecutionArgs> RefuseOrderCreateEvent;

		protected virtual void
			OnRefuseOrderCreate(OrderExecutionArgs e)
		{
			if (RefuseOrderCreateEvent != null)
				RefuseOrderCreateEvent(this, e);
		}


		#endregion

		#region event RefuseOrderExecuteEvent

		/// <summary>
		/// Raised when a message with code 24 reaches onExecuteOrderRefused.
		/// </summary>
		public event EventHandler<OrderExecutionArgs> RefuseOrderExecuteEvent;

		protected virtual void
			OnRefuseOrderExecute(OrderExecutionArgs e)
		{
			if (RefuseOrderExecuteEvent != null)
				RefuseOrderExecuteEvent(this, e);
		}


		#endregion

		#region event RefuseOrderRemoveEvent

		/// <summary>
		/// Raised when a message with code 35 reaches onRemoveOrderRefused.
		/// </summary>
		public event EventHandler<OrderExecutionArgs> RefuseOrderRemoveEvent;

		protected virtual void
			OnRefuseOrderRemove(OrderExecutionArgs e)
		{
			if (RefuseOrderRemoveEvent != null)
				RefuseOrderRemoveEvent(this, e);
		}


		#endregion

		#region event OnNewsAddEvent

		event NewsDelegate onNewsAddEvent;

		public event NewsDelegate OnNewsAddEvent
		{

			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onNewsAddEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onNewsAddEvent -= value; }
		}

		/// <summary>
		/// Raised by AddNews and updateNews only for news not cached before, and before the oldest
		/// entries are trimmed.
		/// </summary>
		protected virtual void
			OnAddNews(News news)
		{
			if (onNewsAddEvent != null)
				onNewsAddEvent(this, news);

		}

		#endregion

		#region event OnNewsRemoveEvent

		event NewsListDelegate onNewsRemoveEvent;

		public event NewsListDelegate OnNewsRemoveEvent
		{

			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onNewsRemoveEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onNewsRemoveEvent -= value; }
		}

		/// <summary>
		/// Receives everything checkNewsBuffer trimmed in one call, in dequeue order, so the oldest
		/// comes first.
		/// </summary>
		protected virtual void
			OnRemoveNews(News[] news)
		{
			if (onNewsRemoveEvent != null)
				onNewsRemoveEvent(this, news);

		}

		#endregion


		#region event OnAddTextMessageEvent

		event TextMessageDelegate onAddTextMessageEvent;

		public event TextMessageDelegate OnAddTextMessageEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onAddTextMessageEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onAddTextMessageEvent -= value; }
		}

		protected virtual void OnAddTextMessage(ChatMessage mess)
		{
			if (onAddTextMessageEvent != null)
				onAddTextMessageEvent(this, mess);

		}

		#endregion

		#region event OnAddPropertyEvent

		event AddPropertyDelegate onAddPropertyEvent;

		public event AddPropertyDelegate OnAddPropertyEvent
		{

			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onAddPropertyEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onAddPropertyEvent -= value; }
		}

		/// <summary>
		/// Raised by updateProperty for every name not starting with SERVER_FILE_PROPERTY, always
		/// with the raw string value even where a parsed form was stored.
		/// </summary>
		protected virtual void
			OnAddProperty(string name, object value)
		{
			if (null != onAddPropertyEvent)
				onAddPropertyEvent(this, name, value);

		}



		#endregion

		#region event OnAddEventHistoryEvent

		event EventDelegate onAddEventHistoryEvent;

		public event EventDelegate OnAddEventHistoryEvent
		{

			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onAddEventHistoryEvent += value; }

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onAddEventHistoryEvent -= value; }
		}

		protected virtual void
			OnAddEventHistory(Event newEvent)
		{
			if (onAddEventHistoryEvent != null)
				onAddEventHistoryEvent(this, newEvent);
		}

		/// <summary>
		/// Settings given to the constructor; they supply DefaultLots, DefaultTrailStep,
		/// TradingEnabled and AutoNetting to the code below.
		/// </summary>
		public SessionSettings Settings
		{
			get { return settings; }
		}

		#endregion


		#endregion Events



		#region Properties

		/// <summary>
		/// Prefix that Helper.ParseVendorName finds on ids; the lookup methods return null for ids
		/// carrying a different vendor name.
		/// </summary>
		string vendorName = "";

		/// <summary>
		/// Groups are keyed by GroupId.ToString(), while instrumentTypes uses the boxed int TypeId
		/// as its key; a lookup must use the same key form as the insert.
		/// </summary>
		SynchronizedHashtable groups = new SynchronizedHashtable(true);
		/// <summary>
		/// Users keyed by Login; brokers and traders split the same users by Role at the moment
		/// each one is first added.
		/// </summary>
		SynchronizedHashtable users = new SynchronizedHashtable(true);
		List<User> brokers = new List<User>();
		List<User> traders = new List<User>();


		SynchronizedHashtable accounts = new SynchronizedHashtable(true);
		/// <summary>
		/// Accounts whose first status message carried the Trader role; a later status with another
		/// role does not move an account in or out.
		/// </summary>
		List<Account> tradableAccounts = new List<Account>();

		SynchronizedHashtable instruments = new SynchronizedHashtable(true);

		SynchronizedHashtable instrumentTypes = new SynchronizedHashtable(true);
		/// <summary>
		/// Trailing stops keyed by order number. An entry can exist before its order or position
		/// arrives, and updateTrailingStopOrder attaches it then. Every access in this class
		/// happens on the tslProcessor path.
		/// </summary>
		Dictionary<string, TrailingStop> trailingStops = new Dictionary<string, TrailingStop>();

		SynchronizedHashtable orders = new SynchronizedHashtable(true);

		SynchronizedHashtable positions = new SynchronizedHashtable(true);

		SynchronizedHashtable news = new SynchronizedHashtable(true);
		/// <summary>
		/// Ids of stored news in insertion order, used by checkNewsBuffer to drop the oldest when
		/// the count grows too large.
		/// </summary>
		Queue newsIds = new Queue();

		DataCacheBusinessObjectList messages = new DataCacheBusinessObjectList();
		/// <summary>
		/// Server properties by name, plus parsed exposition values keyed by the exposition kind;
		/// values can be strings, Color, bool or double.
		/// </summary>
		Hashtable properties = new Hashtable();


		/// <summary>
		/// Synchronized so EventList can copy it while updateEvent appends; nothing here trims or
		/// clears it.
		/// </summary>
		ArrayList eventHistory = ArrayList.Synchronized(new ArrayList());

		public string VendorName { get { return vendorName; } }

		/// <summary>
		/// Session identity from the InitialMessage; login and pin can later be replaced by the
		/// display-name and PIN properties.
		/// </summary>
		string login = "";
		string pass = "";
		string pin = "";
		int role = 0;

		/// <summary>
		/// Two queues: bufferedProcessor carries quote messages to update, and tslProcessor carries
		/// all other messages, plus locally built trailing-stop requests, to tslProcessor_Process.
		/// </summary>
		BufferedProcessor bufferedProcessor;
		BufferedProcessor tslProcessor;

		SessionSettings settings = null;

		/// <summary>
		/// Owning multi-vendor cache; each new Instrument receives it at construction, and
		/// ServerTime dereferences it, so reading ServerTime before it is set throws
		/// NullReferenceException.
		/// </summary>
		private MultiDataCache parentMultiCache = null;

		public MultiDataCache ParentMultiCache
		{
			get { return parentMultiCache; }
			set { parentMultiCache = value; }
		}



		/// <summary>
		/// Background loop that calls OnUpdate on every account reporting IsUpdated and, on some
		/// passes, adjusts quote subscriptions, sleeping 100 ms between passes. An exception is
		/// written to Trace and the loop carries on; the thread ends only when updateAccountsStop
		/// aborts it.
		/// </summary>
		private void updater()
		{
			// One list is reused across passes; getUpdatedAccounts clears and refills the same
			// object each time.
			List<Account> accs = new List<Account>();

			while (true)
			{
				try
				{
					accs = getUpdatedAccounts(accs);

					foreach (Account acc in accs)
					{
						acc.OnUpdate(EventArgs.Empty);
					}

					// Postfix increment: the check sees 0, 1, 2 and so on, so the first pass and
					// every fifth pass after it (5, 10, ...) run the subscription step, roughly
					// every half second plus work time.
					if (updateAccountsThreadCounter++ % 5 == 0)
						subsribeUnsubscribeInstruments();

				}
				catch (Exception ex)
				{
					Trace.WriteLine(StringTable.DecodeString062(), ex.Message);
				}
				Thread.Sleep(100);
			}
		}

		/// <summary>
		/// Fills the given list, or a new one when null, with accounts whose IsUpdated is true; the
		/// list's previous contents are discarded.
		/// </summary>
		private List<Account>
			getUpdatedAccounts(List<Account> accsList)
		{
			if (accsList == null)
				accsList = new List<Account>();
			else
				accsList.Clear();

			foreach (Account acc in accounts.Values)
			{
				if (acc.IsUpdated())
				{
					accsList.Add(acc);
				}
			}

			return accsList;
		}

		/// <summary>
		/// Starts the updater at most once; a call while the thread exists does nothing, which
		/// matters because the Loaded setter calls this on every true assignment.
		/// </summary>
		private void updateAccountsStart()
		{
			lock (this.lockObj)
			{
				if (null == this.updateAccountsThread)
				{
					this.updateAccountsThread = new Thread(updater);

					// A background thread does not keep the process alive on exit.
					this.updateAccountsThread.IsBackground = true;

					this.updateAccountsThread.Start();

				}
			}
		}

		/// <summary>
		/// Aborts the updater and forgets it, so a later Loaded = true starts a fresh thread.
		/// </summary>
		private void updateAccountsStop()
		{
			lock (this.lockObj)
			{
				if (null != this.updateAccountsThread)
				{
					this.updateAccountsThread.Abort();

					this.updateAccountsThread = null;
				}
			}
		}


		#endregion

		#region Constructors
		/// <summary>
		/// Creates both queues, named from a StringTable prefix plus the vendor name, and wires
		/// their Process callbacks; nothing is handled until messages are pushed.
		/// </summary>
		public BaseDataCache(SessionSettings settings, string vendorName)
		{
			this.vendorName = vendorName;

			this.settings = settings;

			this.bufferedProcessor = new BufferedProcessor(StringTable.DecodeString060() + vendorName);

			this.bufferedProcessor.Process += new ProcessEventDelegate(bufferedProcessor_Process);

			this.tslProcessor = new BufferedProcessor(StringTable.DecodeString061() + vendorName);

			this.tslProcessor.Process += new ProcessEventDelegate(tslProcessor_Process);

		}

		#endregion

		#region Methods



		/// <summary>
		/// The queues are disposed before any table is touched. Then the updater stops, instruments
		/// and chat messages are released, and Clear empties the rest and raises OnClear.
		/// </summary>
		public void Dispose()
		{
			this.bufferedProcessor.Dispose();
			this.tslProcessor.Dispose();

			this.updateAccountsStop();

			// Instruments are disposed only here; Clear leaves them, so an offline ping keeps the
			// instrument table.
			this.clear(this.instruments);

			messages.Clear(true);

			this.Clear();
		}

		/// <summary>
		/// Replaces any group with the same id by a new object built from the message; no add event
		/// is raised, and parents are resolved by id whenever UserGroupList is read.
		/// </summary>
		public virtual void UpdateUserGroup(UserGroupMessage userGroupMsg)
		{
			UserGroup userGroup = new UserGroup(this, userGroupMsg);
			groups[userGroup.GroupId.ToString()] = userGroup;
		}

		/// <summary>
		/// Orders groups by ascending GroupId using subtraction.
		/// </summary>
		class UserGroupComparer : IComparer
		{
			public int Compare(object x,
				object y)
			{
				UserGroup gropu1 = (UserGroup)x;
				UserGroup group2 = (UserGroup)y;
				return gropu1.GroupId - group2.GroupId;
			}
		}

		/// <summary>
		/// Returns the index of the group's super group in sortedList, or 0 when it is absent; the
		/// caller adds one, so the group lands right after its parent or at position 1.
		/// </summary>
		int moveUserGroup(List<UserGroup> sortedList, UserGroup group)
		{
			for (int i = 0; i < sortedList.Count; i++)
			{
				if (group.SuperGroupId == sortedList[i].GroupId)
				{
					return i;
				}
			}

			return 0;
		}

		/// <summary>
		/// Builds a parent-before-child order: groups sorted by id, roots first, then each
		/// remaining group inserted directly after its parent.
		/// </summary>
		public List<UserGroup> UserGroupList
		{
			get
			{
				ArrayList groupsList = new ArrayList();
				object[] values = groups.Values;
				foreach (UserGroup userGroup in values)
				{
					groupsList.Add(userGroup);
				}
				groupsList.Sort(new UserGroupComparer());
				List<UserGroup> result = new List<UserGroup>();
				// Roots are groups whose super group is not cached or is the group itself, and
				// they keep id order; i advances only when nothing was removed at that index.
				for (int i = 0; i < groupsList.Count; )
				{
					UserGroup userGroup1 = (UserGroup)groupsList[i];
					UserGroup userGroup2 = this.GetUserGroupById(userGroup1.SuperGroupId);
					if (userGroup2 == null || userGroup1.SuperGroupId == userGroup1.GroupId)
					{
						result.Add(userGroup1);
						groupsList.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}

				// Each non-root is inserted right after its parent's current position, so later
				// siblings go in front of earlier ones. Example: roots [1]; group 2 with parent 1
				// gives [1,2]; group 3 with parent 1 then gives [1,3,2]. A child whose parent is
				// not yet in result goes in at index 1.
				while (groupsList.Count > 0)
				{
					int index = moveUserGroup(result, (UserGroup)groupsList[0]);
					index++;
					result.Insert(index, (UserGroup)groupsList[0]);
					groupsList.RemoveAt(0);
				}

				return result;
			}
		}

		/// <summary>
		/// Converts the int to its string form to match how UpdateUserGroup stores keys.
		/// </summary>
		public virtual UserGroup GetUserGroupById(int typeId)
		{
			return (UserGroup)groups[typeId.ToString()];
		}


		/// <summary>
		/// Cached user matching the session Login; null until that user's status message has
		/// arrived.
		/// </summary>
		public User MainUser
		{
			get { return GetUserByLogin(Login); }
		}

		public int UsersCount
		{
			get { return users.Count; }
		}

		/// <summary>
		/// Copies the values so callers can iterate without holding the table.
		/// </summary>
		public List<Object> UserList
		{
			get
			{
				List<Object> list = new List<Object>();
				list.AddRange(users.Values);
				return list;
			}
		}

		/// <summary>
		/// Raw lookup by exact key, unlike GetUserByLogin, which strips a vendor prefix and
		/// normalises first.
		/// </summary>
		public User GetUser(string login)
		{
			return (User)users[login];
		}

		public int BrokersCount
		{
			get { return brokers.Count; }
		}

		/// <summary>
		/// Returns a copy, so callers cannot change the cache's own list; Traders does the same.
		/// </summary>
		public List<User> Brokers
		{
			get
			{
				List<User> list = new List<User>();
				list.AddRange(brokers);
				return list;
			}
		}

		public int TradersCount
		{
			get { return traders.Count; }
		}

		public List<User> Traders
		{
			get
			{
				List<User> list = new List<User>();
				list.AddRange(traders);
				return list;
			}
		}

		/// <summary>
		/// Accepts an id with or without a vendor prefix, and a prefix naming another vendor
		/// returns null. The rest is normalised with ParseLoginAccNumber(..., false) before lookup.
		/// </summary>
		public virtual User GetUserByAccount(string accountNumber)
		{
			String vName = Helper.ParseVendorName(accountNumber);
			if (vName != "")
			{
				if (this.VendorName != vName) return null;
				accountNumber = Helper.RemoveVendorName(accountNumber);
			}
			accountNumber = Helper.ParseLoginAccNumber(accountNumber, false);

			//try to find object by account First
			Account acc = GetAccountById(accountNumber);
			if (acc != null)
				return acc.User;
			else
			{
				// Fallback when no account matches: the first user in table order whose Pin equals
				// the normalised number.
				foreach (User user in users.Values)
				{
					if (user.Pin == accountNumber)
						return user;
				}
			}

			return null;
		}

		/// <summary>
		/// Same vendor check as GetUserByAccount, then normalisation with ParseLoginAccNumber(...,
		/// true) before the lookup by Login.
		/// </summary>
		public virtual User GetUserByLogin(string login)
		{
			String vName = Helper.ParseVendorName(login);
			if (vName != "")
			{
				if (this.VendorName != vName) return null;
				login = Helper.RemoveVendorName(login);
			}
			login = Helper.ParseLoginAccNumber(login, true);

			User user = (User)users[login];
			return user;
		}

		/// <summary>
		/// A known login gets new Status and ClientType and an OnUpdate call. An unknown login
		/// becomes a new user, filed under traders when its Role is Trader and under brokers for
		/// any other role, then announced.
		/// </summary>
		protected virtual void UpdateUserStatus(UserStatusMessage mess)
		{
			User user = (User)users[mess.Login];
			if (user != null)
			{
				user.Status = mess.Status;
				user.ClientType = mess.ClientType;
				user.OnUpdate();
			}
			else
			{
				user = new User(mess, this);
				users[user.Login] = user;
				if (user.Role == (int)UserRoleType.Trader)
				{
					traders.Add(user);
				}
				else
				{
					brokers.Add(user);
				}
				OnAddUser(user);
			}

			// Links the user and the account named by mess.Pin in both directions, checking
			// Contains so repeated status messages add no duplicates. An account not yet cached is
			// skipped here; the link can form later in UpdateAccountStatus if that message names
			// this user.
			Account account = this.GetAccount(mess.Pin);
			if (account != null)
			{
				if (!account.Users.Contains(user)) account.Users.Add(user);
				if (!user.Accounts.Contains(account)) user.Accounts.Add(account);

			}
		}


		/// <summary>
		/// null when the session user is not cached yet and an empty list when that user has no
		/// Accounts list; otherwise it is the user's own list, not a copy.
		/// </summary>
		public List<Account> MainAccounts
		{
			get
			{
				User currentUser = GetUserByLogin(Login);
				if (currentUser != null)
				{
					if (currentUser.Accounts == null)
						return new List<Account>();
					else return currentUser.Accounts;
				}

				return null;

			}
		}


		/// <summary>
		/// The session user's Account as User defines it, or null before that user is known.
		/// </summary>
		public Account MainAccount
		{
			get
			{
				User currentUser = GetUserByLogin(Login);
				if (currentUser != null)
				{
					return currentUser.Account;
				}

				return null;
			}
		}

		#region Account

		public int TradableAccountsCount
		{
			get { return tradableAccounts.Count; }
		}

		public int AccountCount
		{
			get { return accounts.Count; }

		}



		/// <summary>
		/// Snapshot of all accounts in table order.
		/// </summary>
		public List<Account> AccountList
		{
			get
			{
				List<Account> accList = new List<Account>(accounts.Count);
				object[] values = accounts.Values;
				foreach (Account account in values)
				{
					accList.Add(account);
				}
				return accList;
			}
		}

		public List<Account> TradableAccounts
		{
			get
			{
				List<Account> accList = new List<Account>(tradableAccounts.Count);
				accList.AddRange(tradableAccounts);
				return accList;
			}
		}

		/// <summary>
		/// The lookup uses message.BstrAccount and the insert uses account.AcctNumber, so the two
		/// are expected to match. Tradability is decided from the message role only when the
		/// account is created.
		/// </summary>
		protected virtual void UpdateAccountStatus(AccountStatusMessage message)
		{
			bool newAccount = false;
			Account account = (Account)accounts[message.BstrAccount];
			if (account == null)
			{
				account = new Account(this, message.BstrAccount);
				account.UpdateByMessage(message);
				accounts.Add(account.AcctNumber, account);
				newAccount = true;
				if (message.Role == (int)UserRoleType.Trader)
				{
					tradableAccounts.Add(account);
				}
			}
			else
			{
				account.UpdateByMessage(message);
			}

			// Linking happens before the event, so handlers of OnAddAccountEvent or OnChange
			// already see account.Users and user.Accounts filled.
			User user = GetUserByLogin(message.BstrCustomer);
			if (user != null)
			{
				if (!user.Accounts.Contains(account)) user.Accounts.Add(account);
				if (!account.Users.Contains(user)) account.Users.Add(user);
			}

			if (newAccount)
				OnAddAccount(account);
			else
				account.OnChange(EventArgs.Empty);
		}

		/// <summary>
		/// Normalising lookup used by updateBalance and GetUserByAccount; GetAccount below is the
		/// raw key lookup that UpdateUserStatus uses.
		/// </summary>
		public Account GetAccountById(string accountId)
		{
			String vName = Helper.ParseVendorName(accountId);
			if (vName != "")
			{
				if (this.VendorName != vName) return null;
				accountId = Helper.RemoveVendorName(accountId);
			}
			accountId = Helper.ParseLoginAccNumber(accountId, false);

			Account obj = (Account)accounts[accountId];
			return obj;
		}

		public Account GetAccount(string accountNumber)
		{
			return (Account)accounts[accountNumber];
		}

		#endregion


		/// <summary>
		/// A balance for an account that is not cached is dropped without notice.
		/// </summary>
		private void updateBalance(BalanceMessage message)
		{
			Account account = this.GetAccountById(message.Pin);
			if (account != null)
			{
				account.UpdateByMessage(message);
			}
		}

		/// <summary>
		/// Calls Reset on instruments from InstrumentList, which already keeps only Updated ones;
		/// the inner check applies the same filter again.
		/// </summary>
		internal void
			RefreshUpdatedInstruments()
		{
			List<Instrument> instrList = this.InstrumentList;

			foreach (Instrument instr in instrList)
			{
				if (instr.Updated)
					instr.Reset();
			}
		}

		#region Instrument

		/// <summary>
		/// Affects only instruments already cached; updateInstrument gives later ones
		/// Settings.DefaultLots instead.
		/// </summary>
		public void SetDefaultQuantity(double quantity)
		{
			object[] values = instruments.Values;
			foreach (Instrument instrument in values)
			{
				instrument.Quantity = quantity;
			}

		}

		/// <summary>
		/// Builds one Balance per instrument that is Updated, tradable and holds at least one
		/// position; the id lists are passed to Balance as given.
		/// </summary>
		public List<Object> GetBalances(List<string> posIdList, List<string> accIdList)
		{
			List<Object> result = new List<Object>();

			foreach (Instrument instrument in instruments.Values)
			{
				if (instrument.Updated)
					if (instrument.IsTradable)
						if (instrument.PositionCount > 0)
						{
							result.Add(new Balance(instrument, posIdList, accIdList));
						}

			}
			return result;
		}

		/// <summary>
		/// Each instrument's positions count toward two buckets, keyed by Exp1 and Exp2. Example:
		/// instrument X with Exp1 a and Exp2 b, and instrument Y with Exp1 a and Exp2 c, yield
		/// three buckets: a gets both lists, b only X's and c only Y's.
		/// </summary>
		public List<Object> GetExpositions(List<string> posIdList, List<string> accIdList)
		{
			Dictionary<string, Exposition> exposureDic = new Dictionary<string, Exposition>();

			Position[] positionList;

			foreach (Instrument instrument in instruments.Values)
			{
				if (instrument.Updated)
				{
					if (instrument.IsTradable)
					{
						positionList = instrument.PositionList;
						if (positionList != null && positionList.Length > 0)
						{
							if (!exposureDic.ContainsKey(instrument.Exp1))
							{
								exposureDic.Add(instrument.Exp1,
									new Exposition(this, positionList, posIdList, accIdList, instrument.Exp1));

							}
							else
							{
								exposureDic[instrument.Exp1].AddPositionList(positionList, false);

							}

							if (!exposureDic.ContainsKey(instrument.Exp2))
							{
								exposureDic.Add(instrument.Exp2,
									new Exposition(this, positionList, posIdList, accIdList, instrument.Exp2));

							}
							else
							{
								exposureDic[instrument.Exp2].AddPositionList(positionList, false);

							}
						}

					}

				}
			}

			List<Object> result = new List<Object>(exposureDic.Count);

			foreach (Exposition expo in exposureDic.Values)
			{
				// A closing AddPositionList(null, true) call produces the object placed in the
				// result; the Exposition objects themselves are not returned.
				result.Add(expo.AddPositionList(null, true));
			}

			return result;
		}



		/// <summary>
		/// Flat display list: each type from InstrumentTypeList, in that order, followed by its
		/// instruments sorted by name. Types without instruments still appear, and instruments
		/// whose TypeId matches no listed type are left out. Unlike InstrumentList, this does not
		/// filter on Updated.
		/// </summary>
		public System.Collections.ArrayList GetInstrumentList()
		{
			Hashtable instrTypeDict = new Hashtable();
			ArrayList instrTypeList;
			foreach (Instrument instrument in instruments.Values)
			{
				instrTypeList = (ArrayList)instrTypeDict[instrument.TypeId];
				if (instrTypeList == null)
				{
					instrTypeDict[instrument.TypeId] = instrTypeList = new ArrayList();

				}
				instrTypeList.Add(instrument);
			}

			foreach (ArrayList list in instrTypeDict.Values)
			{
				list.Sort(new InstrumentNameComparer());
			}

			ArrayList sortedInstrTypeList = new ArrayList();
			sortedInstrTypeList.AddRange(this.InstrumentTypeList);
			ArrayList resultList = new ArrayList();
			InstrumentType instrType;
			ArrayList typedInstrList;
			for (int i = 0; i < sortedInstrTypeList.Count; i++)
			{
				instrType = (InstrumentType)sortedInstrTypeList[i];

				resultList.Add(instrType);

				typedInstrList = (ArrayList)instrTypeDict[instrType.TypeId];

				if (typedInstrList != null)
				{
					resultList.AddRange(typedInstrList);
				}
			}

			return resultList;
		}

		/// <summary>
		/// Maps each type's Name to the sorted names of its Updated instruments; types sharing a
		/// Name share one list.
		/// </summary>
		public Hashtable InstrumentNamesByType
		{
			get
			{
				Hashtable result = new Hashtable();
				string type;
				List<string> instrList;
				foreach (Instrument instrument in instruments.Values)
				{
					if (instrument.Updated)
					{
						type = instrument.InstrumentType.Name;
						instrList = (List<string>)result[type];
						if (instrList == null) result[type] = instrList = new List<string>();
						instrList.Add(instrument.Name);
					}
				}
				foreach (List<string> strList in result.Values)
				{
					strList.Sort();
				}
				return result;
			}
		}



		/// <summary>
		/// Only instruments marked Updated, sorted by Instrument's own comparison.
		/// </summary>
		public List<Instrument> InstrumentList
		{
			get
			{
				List<Instrument> instrList = new List<Instrument>();
				object[] values = instruments.Values;
				foreach (Instrument instrument in values)
				{
					if (instrument.Updated)
					{
						instrList.Add(instrument);
					}
				}
				instrList.Sort();
				return instrList;
			}
		}


		/// <summary>
		/// Checks keys only, so it is also true for instruments created on demand by
		/// GetInstrumentByName.
		/// </summary>
		public bool IsInstrumentAvailable(string name)
		{

			return instruments.ContainsKey(name);
		}

		/// <summary>
		/// Null or empty names give null. Any other unknown name creates and stores a new
		/// Instrument, then raises OnAddInstrumentEvent and OnAskForInstrumentEvent so listeners
		/// can request its data; a known name returns the cached object.
		/// </summary>
		public Instrument GetInstrumentByName(string name)
		{
			if (!String.IsNullOrEmpty(name))
				if (instruments.ContainsKey(name))
				{
					return (Instrument)instruments[name];

				}
				else
				{
					Instrument instrument = new Instrument(this, name, ParentMultiCache);

					instruments[name] = instrument;

					OnAddInstrument(instrument);
					OnAskForInstrument(instrument);

					return instrument;
				}

			return null;
		}


		/// <summary>
		/// Quote path: only Code 1 is handled, cast to QuoteMessage. Quotes for symbols not in the
		/// cache are dropped rather than creating instruments.
		/// </summary>
		private void update(core.messages.Message mess)
		{
			if (mess.Code == 1)
			{

				QuoteMessage quoteMess = (QuoteMessage)mess;

				Instrument instrument = (Instrument)instruments[quoteMess.Symbol];

				if (instrument != null)
					instrument.ProcessMessage(quoteMess);

			}

		}

		/// <summary>
		/// Stores credentials, pin, role and server time zone, then clears Updated on every cached
		/// instrument; InstrumentList and the other Updated filters skip those instruments until
		/// the flag is set again.
		/// </summary>
		private void updateInitialMessageProperties(InitialMessage mess)
		{
			login = mess.Login;
			pass = mess.Password;
			pin = mess.Pin;

			role = mess.Role;

			ServerTimeZone = mess.TimeZone;
			object[] values;
			values = instruments.Values;
			foreach (Instrument instr in values)
			{
				instr.Updated = false;
			}
		}

		/// <summary>
		/// A new name gets an Instrument built from the message, quantity Settings.DefaultLots and
		/// an add event. A known name is updated in place on the same object and raises OnChange.
		/// </summary>
		private Instrument updateInstrument(InstrumentMessage mess)
		{
			Instrument instrument = null;
			if (!instruments.ContainsKey(mess.Name))
			{
				instrument = new Instrument(this, mess, ParentMultiCache);

				instruments[mess.Name] = instrument;
				instrument.Quantity = this.Settings.DefaultLots;
				OnAddInstrument(instrument);

			}
			else
			{
				instrument = (Instrument)instruments[mess.Name];

				instrument.UpdateFromMessage(mess);

				instrument.OnChange(EventArgs.Empty);
			}

			return instrument;
		}

		/// <summary>
		/// Work item: each subscribed instrument adds its history requests to one list, and a
		/// single OnHistoryReload is raised for the batch, or none when nothing was collected.
		/// </summary>
		private void
			onSubscribeInstrument(object oInstrumentList)
		{
			List<SubscribeArgs> instrumentList = (List<SubscribeArgs>)oInstrumentList;
			List<GetHistoryArgs> history = new List<GetHistoryArgs>();

			foreach (SubscribeArgs args in instrumentList)
			{
				args.Instrument.CollectHistoryArgs(history);
			}

			if (history.Count > 0)
				this.OnHistoryReload(history);
		}

		private void
			onUnsubscribeInstrument(object oInstrumentList)
		{
			List<SubscribeArgs> instrumentList = (List<SubscribeArgs>)oInstrumentList;

			foreach (SubscribeArgs args in instrumentList)
			{
				args.Instrument.ResetLoaders();
			}
		}

		/// <summary>
		/// Work item: listeners are told to subscribe first, then quote updates start on
		/// instruments whose args include the quotes service.
		/// </summary>
		private void
			onSubscribeHistory(object oInstrumentList)
		{
			List<SubscribeArgs> instrumentList = (List<SubscribeArgs>)oInstrumentList;
			this.OnSubscribe(instrumentList);

			foreach (SubscribeArgs args in instrumentList)
			{
				if ((args.Services & DatafeedSubscribeDataServices.Quotes_Service) > 0)
					args.Instrument.StartQuoteUpdates();
			}

		}

		/// <summary>
		/// Work item mirroring onSubscribeHistory: listeners unsubscribe first, then quote updates
		/// stop.
		/// </summary>
		private void
			onUnsubscribeHistory(object oInstrumentList)
		{
			List<SubscribeArgs> instrumentList = (List<SubscribeArgs>)oInstrumentList;
			this.OnUnsubscribe(instrumentList);

			foreach (SubscribeArgs args in instrumentList)
			{
				if ((args.Services & DatafeedSubscribeDataServices.Quotes_Service) > 0)
					args.Instrument.StopQuoteUpdates();
			}

		}

		/// <summary>
		/// Runs from the updater on every fifth pass, and only while Loaded and Connected.
		/// GetQuoteStatus 1 puts an instrument in the subscribe batch and -1 in the unsubscribe
		/// batch; any other value leaves it alone. Batches are handed off as work items through
		/// SeparateThread instead of being handled on the updater thread.
		/// </summary>
		private void
			subsribeUnsubscribeInstruments()
		{

			if (this.Loaded && this.Connected)
			{
				object[] currInstrs = instruments.Values;
				Dictionary<Instrument, SubscribeArgs> instrumentList = null;

				Dictionary<Instrument, SubscribeArgs> unsubscribeList = null;

				int value;

				foreach (Instrument instr in currInstrs)
				{
					value = instr.GetQuoteStatus();

					if (value == 1)
					{
						if (instrumentList == null)
							instrumentList = new Dictionary<Instrument, SubscribeArgs>();

						if (!instrumentList.ContainsKey(instr))
						{
							instrumentList.Add(instr, new SubscribeArgs(instr, DatafeedSubscribeDataServices.Quotes_Service));

						}
						else
						{
							// Keyed by instrument, so each instrument gets one SubscribeArgs; this
							// branch only merges the service flag into the existing entry.
							instrumentList[instr].Services |= DatafeedSubscribeDataServices.Quotes_Service;

						}


					}
					else if (value == -1)
					{
						if (unsubscribeList == null)
							unsubscribeList = new Dictionary<Instrument, SubscribeArgs>();

						if (!unsubscribeList.ContainsKey(instr))
						{
							unsubscribeList.Add(instr, new SubscribeArgs(instr, DatafeedSubscribeDataServices.Quotes_Service));

						}
						else
						{
							unsubscribeList[instr].Services |= DatafeedSubscribeDataServices.Quotes_Service;

						}

					}

				}

				List<SubscribeArgs> args2;

				if (instrumentList != null && instrumentList.Count > 0)
				{
					args2 = new List<SubscribeArgs>();
					args2.AddRange(instrumentList.Values);

					// The same list object goes to both work items, and neither handler here
					// modifies it.
					SeparateThread.QueueUserWorkItem(new WaitCallback(onSubscribeHistory), args2);
					SeparateThread.QueueUserWorkItem(new WaitCallback(onSubscribeInstrument), args2);
				}

				if (unsubscribeList != null && unsubscribeList.Count > 0)
				{
					args2 = new List<SubscribeArgs>();
					args2.AddRange(unsubscribeList.Values);

					SeparateThread.QueueUserWorkItem(new WaitCallback(onUnsubscribeHistory), args2);
				}
			}
		}




		/// <summary>
		/// Orders instruments by Name with String.Compare, which is culture-sensitive.
		/// </summary>
		class InstrumentNameComparer : IComparer
		{
			public int Compare(object x,
				object y)
			{
				Instrument instrument1 = (Instrument)x;
				Instrument instrument2 = (Instrument)y;
				return String.Compare(instrument1.Name, instrument2.Name);
			}
		}

		/// <summary>
		/// Orders types by ascending TypeId using subtraction.
		/// </summary>
		class InstrumentTypeComparer : IComparer
		{
			public int Compare(object x,
				object y)
			{
				InstrumentType instrument1 = (InstrumentType)x;
				InstrumentType instrument2 = (InstrumentType)y;
				return instrument1.TypeId - instrument2.TypeId;
			}
		}
		/// <summary>
		/// Same lookup as moveUserGroup, for instrument types: the super type's index in
		/// sortedList, or 0 when it is absent.
		/// </summary>
		int moveUp(List<InstrumentType> sortedList, InstrumentType instrType)
		{
			for (int i = 0; i < sortedList.Count; i++)
			{
				if (instrType.SuperTypeId == sortedList[i].TypeId)
				{
					return i;
				}
			}

			return 0;
		}
		/// <summary>
		/// Lets other classes raise OnHistoryReloadEvent, whose raiser is protected.
		/// </summary>
		internal void
			RaiseHistoryReload(List<GetHistoryArgs> args)
		{
			this.OnHistoryReload(args);
		}
		#region Instrument Type
		/// <summary>
		/// The key is the boxed int TypeId, as updateInstrumentType stores it.
		/// </summary>
		public InstrumentType GetInstrumentTypeById(int typeId)
		{
			return (InstrumentType)instrumentTypes[typeId];
		}

		/// <summary>
		/// Same ordering as UserGroupList: roots, meaning types with no cached super type or one
		/// pointing to themselves, in TypeId order, then each other type inserted right after its
		/// super type, so later siblings come first.
		/// </summary>
		public InstrumentType[] InstrumentTypeList
		{
			get
			{
				ArrayList unSortedList = new ArrayList();
				object[] values = instrumentTypes.Values;
				foreach (InstrumentType instrType in values)
				{
					unSortedList.Add(instrType);
				}
				unSortedList.Sort(new InstrumentTypeComparer());

				List<InstrumentType> sortedList = new List<InstrumentType>();

				for (int i = 0; i < unSortedList.Count; )
				{
					InstrumentType instrType = (InstrumentType)unSortedList[i];
					InstrumentType superInstrType = this.GetInstrumentTypeById(instrType.SuperTypeId);
					if (superInstrType == null || instrType.SuperTypeId == instrType.TypeId)
					{
						sortedList.Add(instrType);
						unSortedList.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}

				while (unSortedList.Count > 0)
				{
					int index = moveUp(sortedList, (InstrumentType)unSortedList[0]);
					index++;
					sortedList.Insert(index, (InstrumentType)unSortedList[0]);
					unSortedList.RemoveAt(0);
				}

				return sortedList.ToArray();
			}
		}

		/// <summary>
		/// A fresh InstrumentType replaces any earlier one with the same id. Order matters: cached
		/// children naming this id are re-pointed first, then the new type's base is looked up,
		/// then it is stored; a type naming its own id as super type therefore gets the replaced
		/// object, or null, as its base.
		/// </summary>
		private void
			updateInstrumentType(InstrumentTypeMessage mess)
		{
			InstrumentType instrumentType = new InstrumentType(mess, this);
			object[] values = instrumentTypes.Values;
			foreach (InstrumentType instrType in values)
			{
				if (instrType.SuperTypeId == instrumentType.TypeId)
				{
					instrType.BaseInstrumentType = instrumentType;
				}
			}
			instrumentType.BaseInstrumentType = (InstrumentType)instrumentTypes[instrumentType.SuperTypeId];
			instrumentTypes[instrumentType.TypeId] = instrumentType;
		}
		#endregion

		#endregion
		#region Order

		/// <summary>
		/// Detaches the order's trailing stop by attaching it to null with its current offset;
		/// remove true also deletes the dictionary entry. closeOrder passes false and closePosition
		/// passes true.
		/// </summary>
		private void updateTrailingStop(Order order, bool remove)
		{
			TrailingStop trSt = order.TrailingStop;

			if (trSt != null)
			{
				trSt.Attach(null, trSt.TrailOffset);
			}
			if (remove)
				this.trailingStops.Remove(order.OrderNumber);


		}

		/// <summary>
		/// Re-attaches a stored trailing stop when an order or position with that number appears,
		/// so a stop set earlier by number follows it.
		/// </summary>
		private void updateTrailingStopOrder(Order order)
		{
			TrailingStop trSt = null;

			if (trailingStops.TryGetValue(order.OrderNumber, out trSt))
			{
				trSt.Attach(order, trSt.TrailOffset);
			}
		}

		/// <summary>
		/// With a threshold, the entry is created if missing using Settings.DefaultTrailStep and
		/// attached with the threshold to the matching position or order; the target can be null
		/// when neither table holds it yet. Without a threshold, the stop is detached with offset 0
		/// and removed.
		/// </summary>
		private void
			updateTrailingStopByMsg(TrailingStopMessage mess)
		{
			TrailingStop trSt;
			Order order;
			if (mess.hasThreshold)
			{
				trSt = null;
				if (!trailingStops.TryGetValue(mess.messageText, out trSt))
				{
					trailingStops.Add(mess.messageText, trSt = new TrailingStop(this.Settings.DefaultTrailStep));
				}

				// Positions are searched before orders, so a number present in both attaches to
				// the position.
				order = (Order)positions[mess.messageText];
				if (order == null)
				{
					order = (Order)orders[mess.messageText];
				}
				trSt.Attach(order, mess.thresholdValue);
			}
			else
			{
				TrailingStop tmpTrSt = null;
				if (trailingStops.TryGetValue(mess.messageText, out tmpTrSt))
				{
					tmpTrSt.Attach(null, 0);
					trailingStops.Remove(mess.messageText);
				}
			}
		}


		/// <summary>
		/// Queues the request on tslProcessor instead of touching trailingStops on the caller's
		/// thread; when trading is disabled nothing is queued and the result is false.
		/// </summary>
		public bool SetTrailingStop(string orderId, double trailOffset)
		{
			if (this.settings.TradingEnabled)
			{
				tslProcessor.Push(new TrailingStopMessage(orderId, trailOffset));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Removal is queued without the TradingEnabled check.
		/// </summary>
		public void RemoveTralingStop(string orderId)
		{
			tslProcessor.Push(new TrailingStopMessage(orderId));
		}

		/// <summary>
		/// Values below 10 are ignored. Only stops attached to cached positions change; stops on
		/// pending orders and entries not yet attached keep their step.
		/// </summary>
		public void SetTrailStep(int trailStep)
		{
			if (trailStep >= 10)
			{
				object[] values = this.positions.Values;
				TrailingStop trSt;
				foreach (Position pos in values)
				{
					trSt = pos.TrailingStop;
					if (trSt != null)
					{
						trSt.TrailStep = trailStep;
					}
				}
			}
		}

		/// <summary>
		/// Called from OnLoadCache. For each order bound to an order that has no Account, the bound
		/// order is removed and disposed and the binding cleared; the binding order is dropped too
		/// when it is not Active.
		/// </summary>
		private void orderSanitation()
		{
			object[] values = orders.Values;
			Order orderToDel;
			foreach (Order order in values)
			{
				if (order.BindTo != null)
					if (order.BindTo.Account == null) //corrupted binding
					{
						orderToDel = order.BindTo;
						order.BindTo = null;
						orders.Remove(orderToDel.OrderNumber);
						orderToDel.Dispose();

						if (!order.Active)
						{
							orders.Remove(order.OrderNumber);
							order.Dispose();
						}
					}
			}
		}

		#region Orders
		/// <summary>
		/// List copy of all pending and bound orders; positions live in a separate table.
		/// </summary>
		public virtual List<Order> OrderList
		{
			get
			{
				List<Order> result = new List<Order>();
				object[] values = orders.Values;
				foreach (Order currOrder in values)
				{
					result.Add(currOrder);
				}
				return result;
			}
		}

		public virtual List<Object> GetOrderList
		{
			get
			{
				List<Object> result = new List<Object>();
				object[] values = orders.Values;
				result.AddRange(values);
				return result;
			}
		}

		public virtual int OrdersCount
		{
			get { return orders.Count; }
		}

		/// <summary>
		/// A null id returns null without reaching the table.
		/// </summary>
		public Order GetOrderById(string id)
		{
			if (id == null)
				return null;
			return (Order)orders[id];
		}

		private void onCreateOrderRefused(OrderExecuteMessage mess)
		{
			this.OnRefuseOrderCreate(new OrderExecutionArgs(mess));
		}

		private void onExecuteOrderRefused(OrderExecuteMessage mess)
		{
			this.OnRefuseOrderExecute(new OrderExecutionArgs(mess));
		}

		private void onRemoveOrderRefused(OrderExecuteMessage mess)
		{
			this.OnRefuseOrderRemove(new OrderExecutionArgs(mess));
		}

		/// <summary>
		/// A known order is updated, and if its Instrument was still null it is registered with its
		/// instrument and account and announced. An unknown active order is created and registered
		/// the same way. An unknown inactive order bound to a parent becomes that parent's
		/// stop-loss or take-profit. An unknown inactive unbound order is ignored.
		/// </summary>
		private void updateOpenOrCloseOrder(OpenOrderMessage mess)
		{
			Order order = (Order)orders[mess.OrderNumber];

			if (order != null)
			{
				bool wasNew = order.Instrument == null;
				order.UpdateByMessage(mess);
				if (wasNew)
				{
					order.Instrument.AddOrder(order);
					order.Account.AddOrder(order);
					this.OnAddOrder(order);
					updateTrailingStopOrder(order);
				}
				else order.OnChange(EventArgs.Empty);
			}
			else
			{
				if (mess.Active)
				{
					order = new Order(this, mess.OrderNumber);

					// Added before UpdateByMessage; an order whose account is still unknown after
					// the update is removed and disposed again.
					orders.Add(order.OrderNumber, order);

					order.UpdateByMessage(mess);

					if (order.Account == null)
					{
						// unknown account
						orders.Remove(order.OrderNumber);
						order.Dispose();
						return;
					}

					order.Instrument.AddOrder(order);
					order.Account.AddOrder(order);
					OnAddOrder(order);
					updateTrailingStopOrder(order);
				}
				else
				{
					if (mess.BoundToOrderId != Defines.EMPTY_ORDER_ID)
					{
						// The parent can be a pending order or a position; orders is searched
						// first.
						Order parentOrder = (Order)orders[mess.BoundToOrderId];
						if (parentOrder == null)
						{
							parentOrder = (Order)positions[mess.BoundToOrderId];
						}

						if (parentOrder != null)
						{
							// A stop type fills the stop-loss slot and a limit type the
							// take-profit slot; any other type changes nothing, but the parent
							// still raises OnChange.
							if (mess.OrderType == Const.VALUE_STOP)
								parentOrder.SetStopLoss(
									mess.OrderNumber,
									mess.Price,
									mess.UTCDateTime);
							else if (mess.OrderType == Const.VALUE_LIMIT)
								parentOrder.SetTakeProfit(
									mess.OrderNumber,
									mess.Price,
									mess.UTCDateTime);

							parentOrder.OnChange(EventArgs.Empty);

						}
						else
						{
							//add it to corrupted orders
							order = new Order(this, mess.OrderNumber);
							// Kept in orders as an entry without a cached parent; it is removed
							// and disposed at once when its account is unknown.
							order.UpdateByMessage(mess);

							orders.Add(order.OrderNumber, order);

							if (order.Account == null)
							{
								orders.Remove(order.OrderNumber);
								order.Dispose();

							}
						}

					}
				}
			}
		}

		/// <summary>
		/// Returns the cached order or adds a bare one holding only its number;
		/// updateOpenOrCloseOrder treats it as new while its Instrument is null.
		/// </summary>
		internal Order
			GetOrCreateOrder(string orderNumber)
		{
			Order order = (Order)orders[orderNumber];
			if (order == null)
			{
				order = new Order(this, orderNumber);
				orders.Add(orderNumber, order);
			}
			return order;
		}

		internal void
			AddOrderToCache(Order order)
		{
			orders.Add(order.OrderNumber, order);
		}

		internal void
			RemoveOrderFromCache(string orderId)
		{
			orders.Remove(orderId);
		}

		private void closeOrder(RemoveOrderMessage mess)
		{
			Order order = (Order)orders[mess.OrderId];
			if (order != null)
			{
				closeOrder(order);
			}
		}

		/// <summary>
		/// The order leaves the table first. A child with ParentOrder clears the matching slot on
		/// its parent, raises the matching remove event and the parent's OnChange, and is not
		/// disposed here. Otherwise the order is detached from account and instrument, loses its
		/// own stop-loss and take-profit, releases every order bound to it, has its trailing stop
		/// detached and is disposed before RemoveOrderEvent is raised.
		/// </summary>
		private void closeOrder(Order order)
		{
			orders.Remove(order.OrderNumber);

			Order parentOrder = order.ParentOrder;

			// When ParentOrder is set but neither slot holds this order, only the parent's
			// OnChange is raised.
			if (parentOrder != null)
			{
				if (parentOrder.SLOrder == order)
				{
					parentOrder.SetStopLoss(Defines.EMPTY_ORDER_ID, 0d, DateTime.MinValue);
					this.OnRemoveSLOrder(order);

				}
				else if (parentOrder.TPOrder == order)
				{
					parentOrder.SetTakeProfit(Defines.EMPTY_ORDER_ID, 0, DateTime.MinValue);
					this.OnRemoveTPOrder(order);
				}

				parentOrder.OnChange(EventArgs.Empty);

			}
			else
			{
				order.Account.RemoveOrder(order);
				order.Instrument.RemoveOrder(order);
				order.SetStopLoss(Defines.EMPTY_ORDER_ID, 0d, DateTime.MinValue);
				order.SetTakeProfit(Defines.EMPTY_ORDER_ID, 0d, DateTime.MinValue);

				// This local array of values shadows the orders field inside this block.
				object[] orders = this.orders.Values;
				foreach (Order linkedOrder in orders)
				{
					if (linkedOrder.BindTo == order)
					{
						linkedOrder.BindTo = null;
						linkedOrder.OnChange(EventArgs.Empty);
					}
				}

				// false keeps the trailingStops entry, unlike closePosition.
				updateTrailingStop(order, false);

				order.Dispose();
				OnRemoveOrder(order);

			}


		}
		#endregion

		#region Positions

		public Position GetPositionById(string posId)
		{
			if (posId == null)
				return null;
			return (Position)positions[posId];
		}

		/// <summary>
		/// Matches account and instrument by reference and BuySell by value; a null account or
		/// instrument yields an empty list.
		/// </summary>
		public List<Position> GetPositionList(Account account,
			Instrument instrument,
			int operation)
		{
			List<Position> list = new List<Position>();
			if (account != null && instrument != null)
			{
				object[] p_positions = positions.Values;
				foreach (Position position in p_positions)
				{
					if (position.Account == account)
					{
						if (position.Instrument == instrument)
						{
							if (position.BuySell == operation)
							{
								list.Add(position);
							}
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Splits one account's positions by side into the caller's lists, clearing them or
		/// creating them when null; BuySell values other than Buy and Sell go into neither.
		/// </summary>
		public void GetPositionList(Account account,
			ref List<Position> buyList,
			ref List<Position> sellList)
		{
			if (buyList == null)
				buyList = new List<Position>();

			else buyList.Clear();

			if (sellList == null)
				sellList = new List<Position>();

			else sellList.Clear();

			if (account != null)
			{
				object[] p_positions = positions.Values;
				foreach (Position position in p_positions)
				{
					if (position.Account == account)
					{
						if (position.BuySell == (int)OrderSide.Buy)
						{
							buyList.Add(position);
						}
						else if (position.BuySell == (int)OrderSide.Sell)
						{
							sellList.Add(position);
						}
					}
				}
			}
		}

		/// <summary>
		/// Same as the overload above, narrowed to one instrument; both lists are cleared even when
		/// account or instrument is null.
		/// </summary>
		public void GetPositionList(Account account,
			Instrument instrument,
			ref List<Position> buyList,
			ref List<Position> sellList)
		{
			if (buyList == null)
				buyList = new List<Position>();

			else buyList.Clear();

			if (sellList == null)
				sellList = new List<Position>();

			else sellList.Clear();

			if (account != null && instrument != null)
			{
				object[] p_positions = positions.Values;
				foreach (Position position in p_positions)
				{
					if (position.Account == account)
					{
						if (position.Instrument == instrument)
						{
							if (position.BuySell == (int)OrderSide.Buy)
							{
								buyList.Add(position);
							}
							else if (position.BuySell == (int)OrderSide.Sell)
							{
								sellList.Add(position);
							}
						}
					}
				}

			}

		}

		/// <summary>
		/// Positions of one account on one instrument, both sides; a null argument yields an empty
		/// list.
		/// </summary>
		public List<Position>
			GetPositionList(Account account,
			Instrument instrument)
		{
			List<Position> list = new List<Position>();
			if (account != null && instrument != null)
			{


				object[] p_positions = positions.Values;
				foreach (Position position in p_positions)
				{
					if (position.Account == account)
					{
						if (position.Instrument == instrument)
						{
							list.Add(position);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// All positions of one account; a null account yields an empty list.
		/// </summary>
		public List<Position>
			GetPositionList(Account account)
		{

			List<Position> list = new List<Position>();
			if (account != null)
			{
				object[] p_positions = positions.Values;
				foreach (Position position in p_positions)
				{
					if (position.Account == account)
					{
						list.Add(position);
					}
				}
			}
			return list;
		}


		/// <summary>
		/// Positions on one instrument across all accounts.
		/// </summary>
		public List<Position>
			GetPositionList(Instrument instrument)
		{
			List<Position> list = new List<Position>();

			if (instrument != null)
			{
				object[] p_positions = positions.Values;
				foreach (Position position in p_positions)

					if (position.Instrument == instrument)
					{
						list.Add(position);
					}

			}
			return list;
		}

		/// <summary>
		/// Copy of every cached position.
		/// </summary>
		public List<Position> GetPositionList()
		{

			List<Position> list = new List<Position>();
			object[] p_positions = positions.Values;
			foreach (Position position in p_positions)
			{
				list.Add(position);
			}

			return list;
		}

		public List<Object> PositionsList
		{
			get
			{
				List<Object> list = new List<Object>();
				list.AddRange(positions.Values);
				return list;
			}
		}

		public int PositionsCount
		{
			get { return positions.Count; }
		}

		/// <summary>
		/// Removes the position from the table, its account's order and position lists and its
		/// instrument, then clears its stop-loss and take-profit. It also detaches and deletes its
		/// trailing stop and disposes it. RemovePositionEvent is raised last, with the disposed
		/// object.
		/// </summary>
		private void closePosition(Position position)
		{
			positions.Remove(position.OrderNumber);
			position.Account.RemoveOrder(position);
			position.Account.RemovePosition(position);
			position.Instrument.RemovePosition(position);
			position.SetStopLoss(Defines.EMPTY_ORDER_ID, 0d, DateTime.MinValue);
			position.SetTakeProfit(Defines.EMPTY_ORDER_ID, 0d, DateTime.MinValue);
			updateTrailingStop(position, true);
			position.Dispose();
			OnRemovePosition(position);
		}

		/// <summary>
		/// An OpenOrderId that is not cached is ignored.
		/// </summary>
		private void closePosition(ClosePositionMessage mess)
		{
			Position position = (Position)positions[mess.OpenOrderId];
			if (position != null)
			{
				closePosition(position);
			}
		}

		/// <summary>
		/// Any pending order with the same number is closed first, so one number is not kept in
		/// both tables. A known position is updated and, if its Instrument was null, registered and
		/// announced. An unknown one is created, dropped if its account is unknown, and otherwise
		/// registered and announced. Stop-loss and take-profit are set from every message.
		/// </summary>
		private void updatePosition(PositionMessage mess)
		{
			Order order = (Order)orders[mess.OrderNumber];
			if (order != null)
			{
				closeOrder(order);
			}

			Position position = (Position)positions[mess.OrderNumber];
			if (position != null)
			{
				bool wasNew = position.Instrument == null;
				position.UpdateByMessage(mess);
				if (wasNew)
				{
					position.Instrument.AddPosition(position);
					position.Account.AddPosition(position);
					OnAddPosition(position);
				}

				position.SetStopLoss(
					mess.StopLossOrderId,
					mess.StopLossLimit,
					mess.StopLossOrderTime);

				position.SetTakeProfit(
					mess.TakeProfitOrderId,
					mess.TakeProfitLimit,
					mess.TakeProfitOrderTime);

				position.OnChange(EventArgs.Empty);

				// Trailing-stop re-attachment and netting run only when the position first
				// appears, not on later updates.
				if (wasNew)
				{
					updateTrailingStopOrder(position);
					this.netPosition(position.Instrument, position.Account);
				}
			}
			else
			{
				position = new Position(this, mess.OrderNumber);
				// Stored before UpdateByMessage and removed again if the account is unknown,
				// matching updateOpenOrCloseOrder.
				positions.Add(position.OrderNumber, position);

				position.UpdateByMessage(mess);

				if (position.Account == null)
				{
					// unknown account
					positions.Remove(position.OrderNumber);
					position.Dispose();
					return;
				}

				position.Instrument.AddPosition(position);
				position.Account.AddPosition(position);
				OnAddPosition(position);

				position.SetStopLoss(
					mess.StopLossOrderId,
					mess.StopLossLimit,
					mess.StopLossOrderTime);

				position.SetTakeProfit(
					mess.TakeProfitOrderId,
					mess.TakeProfitLimit,
					mess.TakeProfitOrderTime);

				position.OnChange(EventArgs.Empty);

				updateTrailingStopOrder(position);
				this.netPosition(position.Instrument, position.Account);
			}
		}

		/// <summary>
		/// Returns the cached position or adds a bare one holding only its number; updatePosition
		/// treats it as new while its Instrument is null.
		/// </summary>
		internal Position
			GetOrCreatePosition(string orderNumber)
		{
			Position position = (Position)positions[orderNumber];
			if (position == null)
			{
				position = new Position(this, orderNumber);
				positions.Add(orderNumber, position);
			}
			return position;
		}

		/// <summary>
		/// Oldest first by UTCDateTime, for netPosition.
		/// </summary>
		class PositionTimeComparer : IComparer<Position>
		{
			public int Compare(Position x, Position y)
			{
				return DateTime.Compare(x.UTCDateTime, y.UTCDateTime);
			}
		}

		/// <summary>
		/// Auto-netting for one account on one instrument. It runs only after load, with
		/// Settings.AutoNetting on and the resource state read through ResourceConverter equal to
		/// Hidden. Positions are scanned oldest first; once both a buy and a sell have been seen,
		/// the latest of each is sent to CLOSEPOSITION_ACTION in quiet netting mode.
		/// </summary>
		private void
			netPosition(
			Instrument instrument,
			Account account)
		{
			BoolState netting = ResourceConverter.GetEnabled(StringTable.DecodeString057());

			if (this.Loaded)
				if (this.settings.AutoNetting && netting == BoolState.Hidden) //if netting is hidden and settings netting is true then allowed
				{
					List<Position> posList = new List<Position>();
					posList.AddRange(instrument.PositionList);

					for (int i = 0; i < posList.Count; )
					{
						// Keeps only this account's positions; i advances only when nothing was
						// removed.
						if (posList[i].Account == account)
							i++;
						else
							posList.RemoveAt(i);
					}

					if (posList.Count > 1)
					{
						posList.Sort(new PositionTimeComparer());

						Position buyPos = null, sellPos = null;

						for (int i = 0; i < posList.Count; i++)
						{
							if (posList[i].BuySell == (int)OrderSide.Buy)
							{
								buyPos = posList[i];
							}
							else
							{
								sellPos = posList[i];
							}

							if (buyPos != null && sellPos != null)
							{

								List<Position> closeList = new List<Position>();
								closeList.Add(buyPos);
								closeList.Add(sellPos);
								ClosePositionListArgs args = new ClosePositionListArgs(closeList,
									true, null); //true -> netting
								args.QuiteMode = true;
								ResourceConverter.DoAction(this,
									Actions.CLOSEPOSITION_ACTION,
									args);

								// Amounts within 0.25 of each other count as netted: both leave
								// the local list, the pair is reset and i is set to 0. Example:
								// buy 1.0 and sell 1.0 differ by 0, so scanning continues; buy 2.0
								// and sell 1.0 differ by 1.0, so the method returns after that
								// single close request.
								if (Math.Abs(buyPos.Amount - sellPos.Amount) < 0.25)
								{
									posList.Remove(buyPos);
									posList.Remove(sellPos);
									buyPos = null;
									sellPos = null;
									i = 0;
								}
								else
								//can't net 
								{
									return;
								}

							}
						}
					}
				}
		}
		#endregion

		#region News
		/// <summary>
		/// Last news item stored by AddNews or updateNews; Clear resets it to null, but trimming
		/// does not touch it.
		/// </summary>
		public News LatestNews
		{
			get { return latestNews; }
		}

		private News latestNews = null;

		/// <summary>
		/// Trims once more than 300000 ids are queued: the oldest are dequeued until fewer than
		/// 300000 remain, so 300001 ids lose the two oldest. Ids whose news is already gone are
		/// dequeued without adding anything to the result.
		/// </summary>
		private List<News> checkNewsBuffer()
		{
			List<News> listNews = new List<News>();

			if (newsIds.Count > 300000)
			{
				while (newsIds.Count >= 300000)
				{
					string id = (string)newsIds.Dequeue();
					News news = (News)this.news[id];
					if (news != null)
					{
						this.news.Remove(id);
						listNews.Add(news);
					}
				}
			}

			return listNews;
		}

		/// <summary>
		/// Stores externally built news, giving it a new Guid id when it has none. News whose id is
		/// already cached is neither replaced nor updated. Trimming runs on every call, and any
		/// removals are reported after the add event.
		/// </summary>
		public void AddNews(News nMess)
		{
			bool NewNews = false;

			News news = nMess.NewsId != "" && nMess.NewsId != null ? this.GetNewsById(nMess.NewsId) : null;

			if (null == news)
			{
				news = nMess;
				latestNews = news;
				if (news.NewsId == "" || news.NewsId == null)
					news.NewsId = Guid.NewGuid().ToString();

				this.news[news.NewsId] = news;
				this.newsIds.Enqueue(news.NewsId);

				if (nMess.NewsId == "" || nMess.NewsId == null)
					nMess.NewsId = news.NewsId;

				NewNews = true;
			}

			if (NewNews)
				OnAddNews(news);

			List<News> listNews = checkNewsBuffer();
			if (listNews.Count > 0)
				this.OnRemoveNews(listNews.ToArray());

		}

		/// <summary>
		/// An unknown id builds News from the message, and a known one reuses the cached item;
		/// UpdateNews runs on either. A message with an empty id receives the id the new News
		/// carries.
		/// </summary>
		private void updateNews(NewsMessage mess)
		{
			bool NewNews = false;

			News news = mess.NewsId != "" && mess.NewsId != null ? this.GetNewsById(mess.NewsId) : null;

			if (null == news)
			{

				news = new News(mess, this);
				latestNews = news;

				this.news[news.NewsId] = news;

				this.newsIds.Enqueue(news.NewsId);
				if (mess.NewsId == "" || mess.NewsId == null)
					mess.NewsId = news.NewsId;

				NewNews = true;
			}

			news.UpdateNews(mess);

			if (NewNews)
				OnAddNews(news);

			List<News> listNews = checkNewsBuffer();
			if (listNews.Count > 0)
				this.OnRemoveNews(listNews.ToArray());


		}

		/// <summary>
		/// Sorted by News's own comparison.
		/// </summary>
		public List<Object> NewsList
		{
			get
			{
				List<Object> list = new List<Object>(news.Count);
				list.AddRange(news.Values);
				list.Sort();
				return list;
			}
		}

		public int NewsCount
		{
			get { return news.Count; }
		}

		public virtual News GetNewsById(string id)
		{
			if (id == null)
				return null;
			return (News)news[id];
		}
		#endregion

		#region Text Messages

		public List<Object> TextMessagesList
		{
			get
			{
				DataCacheBusinessObject[] values = messages.Values;
				List<Object> list = new List<Object>(values.Length);
				list.AddRange(values);
				return list;
			}
		}

		/// <summary>
		/// Every chat message is appended and announced; duplicates are not checked.
		/// </summary>
		private void updateTextMessage(TextMessage mess)
		{
			ChatMessage chatMes = new ChatMessage(this, mess);

			messages.Add(chatMes);

			OnAddTextMessage(chatMes);

		}
		#endregion

		#region Properties

		/// <summary>
		/// Returns the stored value or null; its type depends on the property and can be string,
		/// Color, bool or double.
		/// </summary>
		public object GetServerProperty(string propName)
		{
			return this.properties[propName];
		}

		/// <summary>
		/// Init-done sets Loaded, and message of the day is not stored. Display name and PIN
		/// overwrite login and pin. The news colour is parsed as an ARGB int, with a bad value
		/// ignored. The listed URL, date and time-zone properties are stored as strings, and
		/// read-only becomes true only for a case-insensitive "true".
		/// </summary>
		private void updateProperty(PropertyMessage mess)
		{

			if (mess.Name == Defines.PROPERTY_SERVER_INIT_DONE)
				Loaded = true;
			else if (mess.Name != Defines.PROPERTY_MESSAGE_OF_THE_DAY)
			{
				if (mess.Name == Defines.PROPERTY_USER_DISPLAY_NAME)
				{
					login = mess.Value;
				}
				else if (mess.Name == Defines.PROPERTY_PIN)
				{
					pin = mess.Value;
				}
				else if (mess.Name == Defines.PROPERTY_NEWS_COLOR)
				{
					try
					{
						properties[mess.Name] = Color.FromArgb(int.Parse(mess.Value));
					}
					catch (Exception)
					{
					}
				}
				else if (mess.Name == Defines.PROPERTY_SERVER_URL
					|| mess.Name == Defines.PROPERTY_GMT_OFFSET
					|| mess.Name == Defines.PROPERTY_SERVER_DATE
					|| mess.Name == Defines.PROPERTY_SERVER_DATE_FORMAT
					|| mess.Name == Defines.PROPERTY_PROGRAM_UPDATE_URL
					|| mess.Name == Defines.PROPERTY_HELP_URL
					|| mess.Name == Defines.PROPERTY_WHAT_IS_NEWS_URL
					|| mess.Name == Defines.PROPERTY_WHAT_IS_ANNOUNCEMENT_URL
					|| mess.Name == Defines.PROPERTY_TIMEZONE_NAME
				)
				{
					properties[mess.Name] = mess.Value;
				}
				else if (mess.Name == Defines.PROPERTY_READ_ONLY)
				{
					properties[mess.Name] = mess.Value != null ? mess.Value.ToLower() == "true" : false;
				}
			}
			// Checked independently of the chain above. The text before the divider names the kind
			// and the text after it is parsed as a double, e.g. a kind name, the divider and 2.5
			// store 2.5 under that kind. Only the percentage, points and amount kinds are stored;
			// without a divider the default text is parsed.
			if (mess.Name == Defines.ADD_EXPOSITION_FORMAT)
			{
				string divider = Defines.ADD_EXPOSITION_DEFAULT_DIVIDER;
				string sValue = mess.Value;
				int pos = mess.Value.IndexOf(Defines.ADD_EXPOSITION_DIVIDER);
				if (pos > -1)
				{
					divider = mess.Value.Substring(pos + 1, mess.Value.Length - pos - 1);
					sValue = mess.Value.Substring(0, pos);
				}
				if (sValue == Defines.EXPOSITION_PERSENTAGE || sValue == Defines.EXPOSITION_POINTS ||
					sValue == Defines.EXPOSITION_AMOUNT)
				{
					double dVal = 0d;
					if (Utils.TryParseDouble(divider, ref dVal))
					{
						properties[sValue] = dVal;
					}
				}
			}
			// Every other name, init-done included, is forwarded to listeners with its raw value.
			if (!mess.Name.StartsWith(Defines.SERVER_FILE_PROPERTY))
				OnAddProperty(mess.Name, mess.Value);

		}

		#endregion

		#region Event History
		/// <summary>
		/// Copy of the event history in arrival order.
		/// </summary>
		public List<Object> EventList
		{
			get
			{
				List<Object> events = new List<Object>();
				events.AddRange(eventHistory.ToArray());
				return events;
			}
		}

		/// <summary>
		/// Each report message becomes an Event appended to the history and announced.
		/// </summary>
		private void updateEvent(ReportMessage mess)
		{
			Event obj = new Event(this, mess);
			eventHistory.Add(obj);
			this.OnAddEventHistory(obj);
		}

		#endregion

		#region Other Methods

		/// <summary>
		/// Login and Pin come from the InitialMessage and can be replaced by later properties;
		/// Password can also be set from outside.
		/// </summary>
		public String Login { get { return login; } }
		public String Password { get { return pass; } set { pass = value; } }
		public String Pin { get { return pin; } }
		public int Role { get { return role; } }

		private TimeZone serverTimeZone = null;
		public TimeZone ServerTimeZone { get { return serverTimeZone; } private set { serverTimeZone = value; } }


		/// <summary>
		/// Asks ParentMultiCache by vendor name; it throws NullReferenceException when no parent
		/// has been set.
		/// </summary>
		public DateTime ServerTime { get { return this.parentMultiCache.GetServerTime(this.VendorName); } }

		/// <summary>
		/// Sanitation runs before listeners hear that loading finished, so they see orders with
		/// broken bindings already removed.
		/// </summary>
		protected virtual void OnLoadCache()
		{
			this.orderSanitation();
			OnLoad(EventArgs.Empty);
		}

		private bool loaded = false;
		/// <summary>
		/// OnLoadCache runs only on a change from false to true. The updater is started on every
		/// true assignment, where a running thread makes it do nothing, and stopped on every false
		/// one. updateProperty sets it true and updatePing sets it false on going offline.
		/// </summary>
		public bool Loaded
		{
			get { return loaded; }
			private set
			{
				bool prev = loaded;
				loaded = value;
				if (!prev)
				{
					if (value)
					{
						OnLoadCache();
					}
				}
				if (value)
				{
					this.updateAccountsStart();
				}
				else
				{
					this.updateAccountsStop();
				}
			}
		}


		/// <summary>
		/// True only while the last ping status equals the online state; the initial state comes
		/// from StringTable.
		/// </summary>
		public bool Connected { get { return this.connectionState == Defines.OnlineState; } }

		string connectionState = StringTable.DecodeString005();
		public string ConnectionState { get { return connectionState; } }

		/// <summary>
		/// Disposes every value, which must be IDisposable or the cast throws, and then empties the
		/// table.
		/// </summary>
		private void
			clear(SynchronizedHashtable table)
		{
			object[] values = table.Values;
			foreach (IDisposable obj in values) obj.Dispose();
			table.Clear();
		}

		/// <summary>
		/// Empties per-account and per-instrument order and position lists before disposing
		/// positions, orders, accounts, users and news. Instruments, types, groups, trailing stops,
		/// properties, chat messages and event history are kept. OnClear is raised last.
		/// </summary>
		public void Clear()
		{
			object[] values = this.accounts.Values;
			foreach (Account acc in values)
			{
				acc.ClearOrders();
				acc.ClearPositions();
			}



			values = instruments.Values;
			foreach (Instrument instrument in values)
			{
				instrument.ClearOrders();
				instrument.ClearPositions();
			}


			clear(positions);

			clear(orders);

			clear(accounts);
			tradableAccounts.Clear();
			clear(users);
			traders.Clear();
			brokers.Clear();

			clear(news);
			latestNews = null;

			if (OnClear != null)
				OnClear(this, EventArgs.Empty);

		}

		public event EventHandler OnClear;

		/// <summary>
		/// A null status is ignored. Offline clears the cache and unloads before listeners are
		/// told, so ConnectionStateEvent handlers see an empty cache with the updater stopped.
		/// </summary>
		private void updatePing(PingMessage mess)
		{
			if (mess.Status != null)
			{
				this.connectionState = mess.Status;

				if (mess.Status == Defines.OfflineState)
				{
					Clear();
					Loaded = false;
				}

				OnConnectionState(new ConnectionStateArgs(mess.Status, null));
			}

		}

		/// <summary>
		/// Quote path: messages go through bufferedProcessor to update.
		/// </summary>
		internal void
			PushToQuoteQueue(core.messages.Message mess)
		{
			bufferedProcessor.Push(mess);
		}

		private void
			bufferedProcessor_Process(object obj)
		{
			update((core.messages.Message)obj);
		}

		/// <summary>
		/// All other messages go through tslProcessor to tslProcessor_Process.
		/// </summary>
		internal void
			PushToMessageQueue(core.messages.Message mess)
		{
			this.tslProcessor.Push(mess);
		}

		/// <summary>
		/// Dispatches by Code and casts to the class that code implies, so a message whose class
		/// does not match its code throws InvalidCastException; codes not listed are dropped.
		/// </summary>
		private void
			tslProcessor_Process(object obj)
		{
			core.messages.Message mess = (core.messages.Message)obj;

			switch (mess.Code)
			{
				case 255:
					this.updatePing((PingMessage)mess);
					break;
				case 2:
					updateInstrument((InstrumentMessage)mess);
					break;
				case 31:
					updateInstrumentType((InstrumentTypeMessage)mess);
					break;
				case 41:
					this.UpdateUserGroup((UserGroupMessage)mess);
					break;
				case 14:
					this.UpdateUserStatus((UserStatusMessage)mess);
					break;
				case 44:
					this.UpdateAccountStatus((AccountStatusMessage)mess);
					break;
				case 28:
					this.updateBalance((BalanceMessage)mess);
					break;
				case 26:
					this.closeOrder((RemoveOrderMessage)mess);
					break;
				case 18:
					this.closePosition((ClosePositionMessage)mess);
					break;
				case 27:
					this.updateOpenOrCloseOrder((OpenOrderMessage)mess);
					break;
				case 17:
					this.updatePosition((PositionMessage)mess);
					break;
				case 23:
					this.onCreateOrderRefused((OrderExecuteMessage)mess);
					break;
				case 24:
					this.onExecuteOrderRefused((OrderExecuteMessage)mess);
					break;
				case 35:
					this.onRemoveOrderRefused((OrderExecuteMessage)mess);
					break;
				case 301:
					this.updateTextMessage((TextMessage)mess);
					break;
				case 302:
					this.updateNews((NewsMessage)mess);
					break;
				case 314:
					this.updateProperty((PropertyMessage)mess);
					break;
				case 313:
					this.updateEvent((ReportMessage)mess);
					break;
				case 510:
					this.updateInitialMessageProperties((InitialMessage)mess);
					break;
				// Code 1000 takes the TrailingStopMessage objects that SetTrailingStop and
				// RemoveTralingStop push onto this queue.
				case 1000:
					updateTrailingStopByMsg((TrailingStopMessage)mess);
					break;
				default: break;
			}
		}



		#endregion



		#endregion

		#endregion


	}


}
