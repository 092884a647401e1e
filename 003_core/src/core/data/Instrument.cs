/*
 * Holds the live state of one traded instrument: its quote fields, the positions and orders on it,
 * its margin intervals and its history caches. Quote messages enter through ProcessMessage, which
 * updates the fields through OnNewQuote, feeds the three base caches and raises the quote events.
 * Subscribing to the primary or secondary quote event asks processState for quotes, and dropping
 * the last such handler releases them. UpdateFromMessage loads static settings such as point size,
 * precision and margins, and ends by setting Updated, which starts or stops the quote flow. Static
 * helpers round, check and format prices with an instrument's point size and precision, or with
 * the defaults when the instrument is null.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Caching;
using App.Settings;

using interfaces;
using core.interfaces;
using core.messages;
using utils;
using utils.settings;


namespace core.data
{
	public class Instrument: DataCacheBusinessObject
	{
		public const int MARGIN_PFS = 0;
		public const int MARGIN_MT = 1;
		public const int MARGIN_FUTURES = 2;
		public const int MARGIN_INT = 3;
		public const int MARGIN_FX2 = 4;
		public const int MARGIN_FUTURES2 = 5;

		/// <summary>
		/// Keyed by OrderNumber and guarded by lock(positions). totalExp1 and totalExp2 are running
		/// sums over the stored positions, changed only under the same lock.
		/// </summary>
		private Dictionary<string, Position> positions = new Dictionary<string, Position>();
		/// <summary>
		/// Keyed by OrderNumber and guarded by lock(orders).
		/// </summary>
		private Dictionary<string, Order> orders = new Dictionary<string, Order>();
		private DateTime dateTime = DateTime.MinValue;
		private double totalExp1;
		private double totalExp2;
		private double bid;
		private int bidSize;
		private double ask;
		private int askSize;
		private double lastPrice;
		private double prevClose;
		private double change;
		private double changePr;
		private double open;
		private double high;
		private double low;
		private double volume;
		private string name;

		private string market = "";
		private string company = "";

		/// <summary>
		/// The three base caches, for periods 0, 60 and 3600, are built in the constructor and also
		/// stored in caches. Derived period caches are built on top of them.
		/// </summary>
		private InstrumentCache tickCache;
		private InstrumentCache minuteCache;
		private InstrumentCache hourCache;

		/// <summary>
		/// Keyed by GetPeriodKey(period, basePeriod) and guarded by lock(caches). It is seeded with
		/// the three base caches so that GetLevel1Item can always find a base cache for them.
		/// </summary>
		private Dictionary<string, InstrumentCache> caches = new Dictionary<string, InstrumentCache>();

		/// <summary>
		/// Tracks quote subscription requests. Every call to it in this class is made under
		/// lock(this).
		/// </summary>
		private ProcessState processState;

		private EventHandler newQuoteInformation;
		private EventHandler newQuoteSecondary;
		private EventHandler newQuotePrimary;

		private static Serializer serializer = new Serializer();

		private string GetVendorKey()
		{
			// Removes two decoded substrings from Name and appends VendorName to what is left.
			string s = Name.Replace(StringTable.DecodeString134(),"");
			s = s.Replace(StringTable.DecodeString023(), "");
			return s + VendorName;
		}

		private void Initialize()
		{
		}

		internal void Reset()
		{
		}

		/// <summary>
		/// Суммарный начальный взнос (в первой валюте) по текущим позициям по инструменту.
		/// </summary>
		public double TotalExp1
		{
			get 
			{ 
				return totalExp1;
			}
		}

		/// <summary>
		/// Суммарный начальный взнос (во втоой валюте) по текущим позициям по инструменту.
		/// </summary>
		public double TotalExp2
		{
			get
			{ 
				return totalExp2;
			}
		}

		/// <summary>
		/// Количество позиций по инструменту.
		/// </summary>
		public int PositionCount
		{
			get 
			{ 
				int cnt;

				lock(positions)
				{
					cnt = positions.Count;
				}

				return cnt;
			}
		}

		/// <summary>
		/// Список текущих позиций по инструменту.
		/// </summary>
		public Position[] PositionList
		{
			get
			{
				Position[] posList;

				lock(positions)
				{
					posList = new Position[positions.Count];

					// The array is a snapshot taken under the lock, so positions added or removed
					// later do not change it.
					positions.Values.CopyTo(posList, 0);
				}

				return posList;
			}
		}

		public void CopyTo(List<Position> posList)
		{
			lock(positions)
			{
				// Appends to the caller's list without clearing it first, so entries already in
				// posList are kept.
				posList.AddRange(positions.Values);
			}
		}

		/// <summary>
		/// Список позиций по инструменту, открытых на указанном счёте
		/// и с указанным направлением.
		/// </summary>
		/// <param name="acc"> Счёт </param>
		/// <param name="operation"> Направление позиций (0 - бай, 1 - селл). </param>
		/// <returns></returns>
		public List<Position> GetPositionList(Account acc, int operation)
		{
			List<Position> posList, resList;

			lock(positions)
			{
				posList = new List<Position>();

				// Builds a new list under the lock. The caller gets a snapshot it can walk without
				// holding the lock, and an empty list when nothing matches.
				foreach(Position pos in positions.Values)
				{
					if(pos.Account == acc && pos.BuySell == operation)
					{
						posList.Add(pos);
					}
				}

				resList = posList;
			}

			return resList;
		}

		/// <summary>
		/// Список позиций по инструменту, открытых на указанном счёте
		/// (без разделения на бай и селл).
		/// </summary>
		/// <param name="acc"> Счёт </param>
		/// <returns></returns>
		public List<Position> GetPositionList(Account acc)
		{
			List<Position> posList, resList;

			lock(positions)
			{
				posList = new List<Position>();

				foreach(Position pos in positions.Values)
				{
					if(pos.Account == acc)
					{
						posList.Add(pos);
					}
				}

				resList = posList;
			}

			return resList;
		}

		/// <summary>
		/// Вызывается из позиции для добаления себя в список инструмента.
		/// </summary>
		/// <param name="pos"> Позиция. </param>
		internal void AddPosition(Position pos)
		{
			lock(positions)
			{
				// A position that belongs to another instrument is skipped with no error. A second
				// position with the same OrderNumber makes Dictionary.Add throw ArgumentException,
				// and the totals are then left unchanged.
				if (pos.Instrument == this)
				{
					positions.Add(pos.OrderNumber, pos);

					// Each added position's amounts go into the totals here and come back out in
					// RemovePosition, so the totals match the stored positions.
					totalExp1 += pos.AmountExp1;
					totalExp2 += pos.AmountExp2;
				}
			}
		}

		/// <summary>
		///  Вызывается из позиции для очистки списка инструмента.
		/// </summary>
		internal void ClearPositions()
		{
			lock(positions)
			{
				positions.Clear();
				totalExp1 = 0;
				totalExp2 = 0;
			}
		}

		/// <summary>
		/// Вызывается из позиции для удалениия себя из списка инструмента.
		/// </summary>
		/// <param name="pos"> Позиция. </param>
		internal void RemovePosition(Position pos)
		{
			lock(positions)
			{
				// An unknown OrderNumber does nothing. A different object stored under the same
				// key throws, and the totals stay as they were.
				if (positions.ContainsKey(pos.OrderNumber))
				{
					Position pos2 = positions[pos.OrderNumber];
					if (pos2 == pos)
					{
						positions.Remove(pos.OrderNumber);
		
						totalExp1 -= pos.AmountExp1;
						totalExp2 -= pos.AmountExp2;
					}
					else
					{
						throw new ArgumentException(StringTable.DecodeString133());
					}
				}
			}
		}

		/// <summary>
		/// Вызывается из ордера для добавления себя в список инструмента.
		/// </summary>
		/// <param name="ord"> Ордер. </param>
		internal void AddOrder(Order ord)
		{
			lock(orders)
			{
				if (ord.Instrument == this)
				{
					// A duplicate OrderNumber makes Dictionary.Add throw ArgumentException. An
					// order that belongs to another instrument is ignored.
					orders.Add(ord.OrderNumber, ord);
				}
			}
		}

		/// <summary>
		/// Вызывается из ордера для удаления себя из списка инструмента.
		/// </summary>
		/// <param name="ord"> Ордер. </param>
		internal void RemoveOrder(Order ord)
		{
			lock(orders)
			{
				// As with positions, an unknown key does nothing, and a different object under the
				// same key throws.
				if (orders.ContainsKey(ord.OrderNumber))
				{
					Order ord2 = orders[ord.OrderNumber];
					if (ord2 == ord)
					{
						orders.Remove(ord.OrderNumber);
					}
					else
					{
						throw new ArgumentException(StringTable.DecodeString132());
					}
				}
			}
		}

		/// <summary>
		/// Количество ордеров по инструменту.
		/// </summary>
		public int OrdersCount
		{
			get 
			{ 
				int cnt;

				lock(orders)
				{
					cnt = orders.Count;
				}

				return cnt;
			}
		}

		/// <summary>
		/// Список текущих ордеров по инструменту.
		/// </summary>
		public Order[] OrderList
		{
			get
			{
				Order[] ordList;

				lock(orders)
				{
					ordList = new Order[orders.Count];

					orders.Values.CopyTo(ordList, 0);
				}

				return ordList;
			}
		}

		/// <summary>
		/// Список ордеров по инструменту, выставленных на указанном счёте.
		/// </summary>
		/// <param name="acc"> Указанный счёт. </param>
		/// <returns></returns>
		public List<Order> GetOrderList(Account acc)
		{
			List<Order> ordList, resList;

			lock(orders)
			{
				ordList = new List<Order>();

				foreach(Order ord in orders.Values)
				{
					if (ord.Account == acc)
					{
						ordList.Add(ord);
					}
				}

				resList = ordList;
			}

			return resList;
		}

		internal void ClearOrders()
		{
			lock(orders)
			{
				orders.Clear();
			}
		}

		public DateTime DateTime
		{
			get
			{ 
				return dateTime;
			}
		}

		public double Bid
		{
			get
			{
				return bid;
			}
		}

		public int BidSize
		{
			get
			{
				return bidSize;
			}
		}

		public double Ask
		{
			get
			{ 
				return ask;
			}
		}

		public int AskSize
		{
			get
			{
				return askSize;
			}
		}

		public double Spread
		{
			get
			{ 
				// Worked example: ask 1.2062 and bid 1.2060 give a spread of 0.0002, with no
				// rounding applied.
				return (ask - bid);
			}
		}

		public double LastPrice
		{
			get
			{
				return lastPrice;
			}
		}

		public double PrevClose
		{
			get
			{ 
				return prevClose;
			}
		}

		public double Change
		{
			get
			{
				return change;
			}
		}

		public double ChangePr
		{
			get
			{
				return changePr;
			}
		}

		public double Open
		{
			get
			{ 
				return open;
			}

			set
			{
				open = value;
			}
		}

		public double High
		{
			get
			{
				return high;
			}
			
			set
			{ 
				high = value;
			}
		}

		public double Low
		{
			get
			{
				return low;
			}

			set
			{
				low = value;
			}
		}

		public double Volume
		{
			get
			{ 
				return volume;
			}
			set
			{
				volume = value;
			}
		}
		
		public override int CompareTo(object obj)
		{
			// The cast throws InvalidCastException for any object that is not an Instrument.
			// Ordering uses string.CompareTo on the names, which is culture-sensitive.
			Instrument tmp = (Instrument)obj;
			return name.CompareTo(tmp.name);
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

		public string Market
		{
			get
			{ 
				return market;
			}
		}
		
		public string Company
		{
			get
			{
				return company;
			}
		}

		/// <summary>
		/// Флаг присутстия подписчиков на котировки.
		/// Используется из DataCache.
		/// 
		/// Если !=0 - инструмент участвует в подписке на котировки.
		/// </summary>
		public int NeedQuoteServices
		{
			get
			{ 
				// Only the primary and secondary events count here. Handlers of
				// NewQuoteInformation alone leave the value at 0.
				int id = 0;

				if(newQuotePrimary != null || newQuoteSecondary != null)
					id |= 1;

				return id;
			}
		}

		/// <summary>
		/// Gets the new Updated value. On true it requests quotes only if someone is already
		/// subscribed. On false it resets the base cache loaders and tells processState to forget
		/// the subscription.
		/// </summary>
		private void OnUpdatedChanged(bool flag)
		{
			lock(this)
			{
				if(flag == true)
				{
					if(HasQuoteSubscribers == true)
					{
						processState.RequestQuotes();
					}
				}
				else
				{
					ResetLoaders();

					processState.Forget();
				}
			}
		}

		/// <summary>
		///  Функция опроса состояния подписчиков на котировки
		/// </summary>
		/// <returns></returns>
		internal bool HasQuoteSubscribers 
		{
			get
			{ 
				return newQuotePrimary != null || newQuoteSecondary != null;
			}
		}

		/// <summary>
		/// Извлечение строки-ключа
		/// </summary>
		/// <param name="period"> Период исторических данных </param>
		/// <param name="basePeriod"> Базовый период исторических данных </param>
		/// <returns></returns>
		private string GetPeriodKey(int period, int basePeriod)
		{
			return period + StringTable.DecodeString114() + basePeriod;
		}

		/// <summary>
		/// Извлечение объекта доступа к итерационному логу. Осуществляет
		/// проверку существования уже созданного объекта для запрашиваемых 
		/// периода и базового периода. Если такового не существует - 
		/// создаётся новый объект.
		/// </summary>
		/// <param name="period"> Период исторических данных </param>
		/// <param name="basePeriod"> Базовый период исторических данных </param>
		/// <returns></returns>
		public IDataCacheAccessProvider GetLevel1Item(int period, int basePeriod)
		{
			lock(caches)
			{
				// An invalid base period is replaced by the default base for that period, so the
				// key always names a valid pair.
				if (Periods.CheckBasePeriod(period, basePeriod) == false)
				{
					basePeriod = Periods.GetBasePeriod(period);
				}

				string str = GetPeriodKey(period, basePeriod);

				InstrumentCache cache;

				// Worked example: period 300 with base 60 builds a SeriesSourceCache over
				// minuteCache, found under the (60, 60) key, and stores it under the (300, 60)
				// key, so later calls return that same object. If no cache exists under the base
				// key, the indexer throws KeyNotFoundException.
				if (caches.TryGetValue(str, out cache) == false)
				{
					// Получаем объект, содержащий котировки
					string str2 = GetPeriodKey(basePeriod, basePeriod);
					InstrumentCache baseCache = caches[str2];

					cache = new SeriesSourceCache(baseCache, this, period, DataCache.ParentMultiCache);
					caches.Add(str, cache);
				}

				return cache;
			}
		}

		internal int GetQuoteStatus()
		{
			int subscribersCnt;

			lock(this)
			{
				// Reads the pending change under the same lock that the subscribe and unsubscribe
				// paths use, so it sees a consistent state.
				subscribersCnt = processState.GetPendingChange();
			}

			return subscribersCnt;
		}

		internal void StartQuoteUpdates() 
		{
			lock(this)
			{
				processState.SubscriptionDone();
			}
		}

		internal void StopQuoteUpdates() 
		{
			lock(this)
			{
				processState.UnsubscriptionDone();
			}
		}

		/// <summary>
		///  Событие, приходящее при заполнении информации о 
		///  котировках
		/// </summary>
		public event EventHandler NewQuoteInformation
		{
			add
			{
				newQuoteInformation += value;
			}

			remove
			{
				// This event is not tied to the quote subscription. Adding or removing it never
				// calls processState.
				if(newQuoteInformation != null)
					newQuoteInformation -= value;
			}
		}

		public event EventHandler NewQuoteSecondary
		{
			add
			{
				bool s = false;

				lock(this)
				{
					// The subscriber state is read before the handler is added. Only the step from
					// no subscribers to one calls RequestQuotes, so more handlers on either event
					// do not request again.
					s = HasQuoteSubscribers;

					newQuoteSecondary += value;

					if(s == false)
					{
						processState.RequestQuotes();
					}
				}
			}

			remove
			{
				lock(this)
				{
					if(newQuoteSecondary != null)
					{
						newQuoteSecondary -= value;

						// Quotes are released only after the last primary or secondary handler is
						// gone.
						if(HasQuoteSubscribers == false)
						{
							processState.ReleaseQuotes();
						}
					}
				}
			}
		}

		public event EventHandler NewQuotePrimary
		{
			add
			{
				bool s = false;

				lock(this)
				{
					// Works like NewQuoteSecondary. Both events share one subscription, so the
					// first handler on either one requests quotes.
					s = HasQuoteSubscribers;

					newQuotePrimary += value;

					if(s == false)
					{
						processState.RequestQuotes();
					}
				}
			}

			remove
			{
				lock(this)
				{
					if(newQuotePrimary != null)
					{
						newQuotePrimary -= value;

						if(HasQuoteSubscribers == false)
						{
							processState.ReleaseQuotes();
						}
					}
				}
			}
		}

		internal void CollectHistoryArgs(List<GetHistoryArgs> argsList)
		{
			// Polls only the three base caches, in the order tick, minute, hour, and appends each
			// non-null pending request. Derived period caches are not polled.
			GetHistoryArgs args = tickCache.GetPendingHistory();

			if (args != null)
				argsList.Add(args);

			args = minuteCache.GetPendingHistory();

			if (args != null)
				argsList.Add(args);

			args = hourCache.GetPendingHistory();

			if (args != null)
				argsList.Add(args);
		}

		/// <summary>
		/// Called when Updated becomes false, from OnUpdatedChanged, so any loader state on the
		/// base caches is reset.
		/// </summary>
		internal void ResetLoaders()
		{
			tickCache.ResetLoader();
			minuteCache.ResetLoader();
			hourCache.ResetLoader();
		}

		protected virtual void OnNewQuote(QuoteMessage message)
		{
			dateTime = message.DateTime;
			// Bid, ask and last price go through RoundValueNew, which also rounds to Precision
			// decimals. Open, high and low use RoundValue only.
			bid = RoundValueNew(message.Bid, this);
			ask = RoundValueNew(message.Ask, this);
			lastPrice = RoundValueNew(message.LastPrice, this);

			double val = RoundValue(message.Open, this);

			if (val > 0)
				open = val;

			val = RoundValue(message.High, this);

			// A non-positive high in the message means it is missing. The stored high is then only
			// raised to the bid. Example: high 1.2050 and bid 1.2061 give a high of 1.2061.
			if (val > 0)
				high = val;
			else if (high < bid)
				high = bid;

			val = RoundValue(message.Low, this);

			// A missing low is lowered to the bid, or set to the bid when no low is stored yet.
			// Example: low 0 and bid 1.2040 give 1.2040, then a bid of 1.2035 lowers it to 1.2035.
			// A bid of 0 leaves it unchanged.
			if (val > 0)
				low = val;
			else if (bid > 0)
			{
				if (low > 0)
				{
					if (low > bid)
					{
						low = bid;
					}
				}
				else
				{
					low = bid;
				}
			}

			// Накопительный объем.
			// Иначе message.VolumeTotal возвращает объём последней сделки.
			if (
				(message.VolumeTotal == 0) ||
				(message.VolumeTotal == 1)
				)
			{
				// Example: VolumeTotal of 1 and LastSize of 5 add 5 to the running volume. A
				// VolumeTotal of 1000 replaces the volume with 1000.
				volume += message.LastSize;
			}
			else
			{
				volume = message.VolumeTotal;
			}

			if (message.Market != null && market != message.Market)
			{
				market = message.Market;
			}

			if (message.Company != null && message.Company != company)
			{
				company = message.Company;
			}

			// The previous close is taken from the message only while none is known yet. After
			// that it is kept.
			if (!(prevClose > 0))
			{
				prevClose = RoundValue(message.PrevClose, this);
			}

			if (prevClose > 0)
			{
				// Change is measured from the bid, not from lastPrice. Example: prevClose 1.2000
				// and bid 1.2060 give a change of about 0.0060 and changePr of about 0.5, subject
				// to floating-point rounding.
				change = bid - prevClose;
				changePr = (change / prevClose) * 100.0d;
			}

			bidSize = message.BidSize;
			askSize = message.AskSize;

			lock(caches)
			{
				// Feeds the three base caches under the caches lock, the same lock GetLevel1Item
				// takes.
				tickCache.AddQuote();
				minuteCache.AddQuote();
				hourCache.AddQuote();
			}

			// Handlers run in this order: primary, secondary, information. They run on the thread
			// that delivered the message.
			if (newQuotePrimary != null)
				newQuotePrimary(this, EventArgs.Empty);

			if (newQuoteSecondary != null)
				newQuoteSecondary(this, EventArgs.Empty);

			if (newQuoteInformation != null)
				newQuoteInformation(this, EventArgs.Empty);

		}

		internal void ProcessMessage(Message message)
		{
			// Only messages with Code 1 are handled as quotes, and they are released through
			// QuoteMessage.ReleaseQuote once OnNewQuote returns. OnUpdate is raised for every
			// message, whatever its code.
			if (message.Code == 1)
			{
				QuoteMessage qm = (QuoteMessage)message;

				OnNewQuote(qm);

				QuoteMessage.ReleaseQuote(qm);
			}
			
			OnUpdate(EventArgs.Empty);
		}

		private bool updated;

		private bool isTradable = true;
		/// <summary>
		/// Свойство для доступa к признаку доступности торговли данным
		/// инструментом
		/// </summary>
		public bool IsTradable
		{
			get
			{
				return isTradable;
			}

			set
			{
				isTradable = value;
			}
		}

		/// <summary>
		/// Признак доступности загруженной информации о инструменте
		/// </summary>
		public bool Updated
		{
			get
			{
				return updated;
			}

			set
			{
				// The assignment stores the value first and then passes the new value to
				// OnUpdatedChanged. OnChange is raised on every set, even when the value is the
				// same.
				OnUpdatedChanged(updated = value);

				OnChange(EventArgs.Empty);
			}
		}

		private double swapBuy;
		/// <summary>
		/// Биржевой своп для позюции на покупку (в процентах годовых)
		/// </summary>
		public double SwapBuy
		{
			get
			{
				return swapBuy;
			}

			set
			{
				swapBuy = value;
			}
		}

		private double swapSell;
		/// <summary>
		/// Биржевой своп для позиции на продажу (в процентах годовых)
		/// </summary>
		public double SwapSell
		{
			get
			{
				return swapSell;
			}

			set
			{
				swapSell = value;
			}
		}

		private double divider;
		public double Divider
		{
			get
			{
				return divider;
			}

			set
			{
				divider = value;
			}
		}

		private DecimalFormat format = new DecimalFormat();

		private double pointSize;
		private int precision = -1;

		private double quantityMax = -1;
		private double quantityMin = -1;
		private double quantityInc = -1;
		private int quantityDec;
		private double quantity = -1;

		private int lotSize = 1;
		private int typeId = -1;

		private InstrumentType instrumentType = InstrumentType.Empty;

		private List<MarginInterval> marginIntervals = new List<MarginInterval>();

		private string exp1 = "";
		private string exp2 = "";

		/// <summary>
		/// Lets many GetMarginSize readers run at once while SetMarginIntervals replaces the list
		/// alone.
		/// </summary>
		private ReaderWriterLock marginLock = new ReaderWriterLock();

		private void SetMarginIntervals(MarginInterval[] listIn)
		{
			try
			{
				marginLock.AcquireWriterLock(Timeout.Infinite);

				marginIntervals.Clear();

				if (listIn != null)
				{
					for (int i = 0; i < listIn.Length; i++)
					{
						MarginInterval im = listIn[i];

						if (im != null)
						{
							// Stores clones, so later changes to the caller's objects do not reach
							// this list. Null entries and a null array leave the list empty.
							marginIntervals.Add((MarginInterval)im.Clone());
						}
					}
				}
			}
			finally
			{
				marginLock.ReleaseWriterLock();
			}
		}

		private double GetMarginSize(double amount, bool initOrSupp)
		{
			try
			{
				marginLock.AcquireReaderLock(Timeout.Infinite);

				for (int i = 0; i < marginIntervals.Count; i++)
				{
					MarginInterval im = marginIntervals[i];

					// The first interval that contains the amount wins. If none matches, the
					// result is 0, so a caller cannot tell "no interval" apart from a margin of
					// zero.
					if (im.IsInInterval(amount))
					{
						return (initOrSupp == true) ? im.InitMarginSize : im.HoldMarginSize;
					}
				}

				return 0;
			}
			finally
			{
				marginLock.ReleaseReaderLock();
			}
		}

		public double GetMarginInitSize(double amount)
		{
			return GetMarginSize(amount, true);
		}

		public double GetMarginSuppSize(double amount)
		{
			return GetMarginSize(amount, false);
		}

		public static double RoundValue(double value, Instrument instrument)
		{
			if (instrument == null)
			{
				// A null instrument uses the default point size of 0.0001. Otherwise the
				// instrument's PointSize is used, which itself falls back to that default.
				return Utils.Ratio(value, defaultPointSize, false);
			}

			return Utils.Ratio(value, instrument.PointSize, false);
		}

		/// <summary>
		/// Проверяет соответствие значения цены минимально возможному.
		/// Если значение меньше минимально возможного, возвращает минимальное
		/// значение.
		/// </summary>
		/// <returns></returns>
		public static double CheckPriceValue(double value, Instrument instrument)
		{
			double min = (instrument == null) ? defaultPointSize : instrument.PointSize;

			// Example: with PointSize 0.0001, a value of 0.00003 becomes 0.0001, while 1.2 stays
			// 1.2.
			return (value < min) ? min : value;
		}

		public static double RoundValueNew(double value, Instrument instrument)
		{
			double val;

			if (instrument == null)
			{
				val = Utils.Ratio(value, defaultPointSize, false);

				return Math.Round(val, defaultPrecision);
			}

			val = Utils.Ratio(value, instrument.PointSize, false);

			// After Utils.Ratio, the result is also rounded to Precision decimals, which is 4 when
			// the instrument is null.
			return Math.Round(val, instrument.Precision);
		}

		public static double RoundPointOffset(double value, Instrument instrument)
		{
			// An odd Precision uses a step of 0.5, and an even Precision or a null instrument uses
			// 1.0. This matches BasePoint, which doubles the point size for odd precision.
			if (instrument != null && instrument.Precision % 2 != 0)
			{
				return Utils.Ratio(value, 0.5, false);
			}

			return Utils.Ratio(value, 1.0, false);
		}

		public static double RatioValue(double value, Instrument instrument)
		{
			if (instrument == null)
			{
				return Utils.Ratio(value, defaultPointSize, true);
			}

			return Utils.Ratio(value, instrument.PointSize, true);
		}

		public static string FormatValue(double value, Instrument instrument)
		{
			if (instrument == null)
			{
				value = Utils.Ratio(value, defaultPointSize, false);

				return defaultFormat.FormatDouble(value);
			}

			value = Utils.Ratio(value, instrument.PointSize, false);

			// Uses the instrument's own format. UpdateFromMessage sets that format's maximum
			// fraction digits from the raw precision in the message.
			return instrument.format.FormatDouble(value);
		}

		private static Dictionary<int, DecimalFormat> formatCache = new Dictionary<int, DecimalFormat>();

		private static DecimalFormat GetFormat(int prec)
		{
			// The cache is shared by all instances, and each precision builds one DecimalFormat
			// that is reused from then on. The lock on the type guards both the check and the
			// insert.
			lock (typeof(Instrument))
			{
				if (formatCache.ContainsKey(prec))
				{
					return formatCache[prec];
				}

				DecimalFormat df = new DecimalFormat();
				df.setMaximumFractionDigits(prec);
				df.setMinimumFractionDigits(prec);

				formatCache.Add(prec, df);

				return df;
			}
		}

		public static void FormatValue(double value, Instrument instrument, ref string intPart, ref string fracPart, ref string pointPart)
		{
			if (instrument == null)
			{
				value = Utils.Ratio(value, defaultPointSize, false);

				// The default path splits with precision 4. The instrument path uses Precision,
				// which falls back to 4 when the stored value is not positive.
				SplitValue(value, defaultPrecision, ref intPart, ref fracPart, ref pointPart);
			}
			else
			{
				value = Utils.Ratio(value, instrument.PointSize, false);

				SplitValue(value, instrument.Precision, ref intPart, ref fracPart, ref pointPart);
			}
		}

		private static void SplitValue(double value, int precision, ref string intPart, ref string fracPart, ref string pointPart)
		{
			// The sign is dropped, so all parts hold digits of the absolute value only.
			if (value < 0)
			{
				value = -value;
			}

			if (precision == 0)
			{
				intPart = ((int)value).ToString();
				fracPart = StringTable.DecodeString129();
				pointPart = "";
			}
			else if (precision == 1)
			{
				string p = GetFormat(precision).FormatDouble(value);

				intPart = p.Substring(0, p.Length - 1);
				fracPart = p.Substring(p.Length - 1);
				pointPart = "";
			}
			else if (precision > 1)
			{
				string p = GetFormat(precision).FormatDouble(value);

				// An even precision takes the last two characters as fracPart. An odd precision
				// above 1 takes two characters before the last one as fracPart and the last one as
				// pointPart. Example: precision 5 and "1.23456" give "1.23", "45" and "6".
				if (precision % 2 == 0)
				{
					int len = p.Length - 2;

					intPart = p.Substring(0, len);
					fracPart = p.Substring(len);
					pointPart = "";
				}
				else
				{
					int len = p.Length - 3;

					intPart = p.Substring(0, len);
					fracPart = p.Substring(len, 2);
					pointPart = p.Substring(p.Length - 1);
				}
			}
			else
			{
				throw new ArgumentException(StringTable.DecodeString130(), StringTable.DecodeString131());
			}
		}

		public double BasePoint
		{
			get
			{
				// Example: precision 5 with PointSize 0.00001 gives 0.00002, and precision 4 with
				// 0.0001 gives 0.0001.
				return Precision % 2 == 0 ? PointSize : 2 * PointSize;
			}
		}

		public double PointSize
		{
			get
			{
				// Zero or a negative stored value means "not set" and returns the default. The
				// same rule applies to Precision and to the quantity getters below.
				return pointSize > 0 ? pointSize : defaultPointSize;
			}
		}

		public int Precision
		{
			get
			{
				return precision > 0 ? precision : defaultPrecision;
			}
		}

		public double QuantityMax
		{
			get
			{
				return (quantityMax > 0) ? quantityMax : defaultQuantityMax;
			}

			set
			{
				quantityMax = value;
			}
		}

		public double QuantityMin
		{
			get
			{
				return (quantityMin > 0) ? quantityMin : defaultQuantityMin;
			}

			set
			{
				quantityMin = value;
			}
		}

		public double QuantityInc
		{
			get
			{ 
				return (quantityInc > 0) ? quantityInc : defaultQuantityInc;
			}

			set
			{
				quantityInc = value;
			}
		}

		public int QuantityDec
		{
			get 
			{ 
				return (quantityDec > 0) ? quantityDec : defaultQuantityDec;
			}
		}

		public double Quantity
		{
			get
			{ 
				return (quantity > 0) ? quantity : defaultQuantity;
			}

			set
			{
				quantity = value;
			}
		}

		public int LotSize
		{
			get 
			{ 
				// A lot size of 0 is treated as 1, so callers never get zero. Negative values are
				// passed through as they are.
				return (lotSize != 0) ? lotSize : 1;
			}
		}

		public static string FormatExp1(long value, Instrument instrument)
		{
			// Positive values get a decoded prefix. The instrument's exp1 is appended after a
			// decoded separator only when an instrument is given.
			string val = (value > 0 ? StringTable.DecodeString128() : "") + zeroDigitFormat.FormatLong(value);

			return (instrument == null) ? val : (val + StringTable.DecodeString025() + instrument.exp1);
		}

		/// <summary>
		/// Forматирует обменный курс, отрезая мусорные цифры, и возможно 
		/// округляя до 0 знаков после запятой.
		/// </summary>
		/// <returns></returns>
		public static string FormatExp2(double value, Instrument instrument)
		{
			string val = "";

			// Example: 12.5 differs from 13 by 0.5, so it is shown with two decimals. 12.004 is
			// within 0.009 of 12, so it is rounded to 12 and shown with no decimals plus a decoded
			// suffix.
			if (Math.Abs(value - Math.Round(value)) > 0.009)
			{
				val = (value > 0 ? StringTable.DecodeString128() : "") + twoDigitFormat.FormatDouble(Math.Round(value, 2));
			}
			else
			{
				val = (value > 0 ? StringTable.DecodeString128() : "") + zeroDigitFormat.FormatDouble(Math.Round(value, 0)) + StringTable.DecodeString026();
			}

			return (instrument == null) ? val : (val + StringTable.DecodeString025() + instrument.exp2);
		}

		public int TypeId
		{
			get 
			{
				return typeId; 
			}
		}

		public InstrumentType InstrumentType
		{
			get
			{
				return instrumentType;
			}
		}

		public override string ToString()
		{
			return Name + GetVendorName();
		}

		public string Exp1
		{
			get 
			{ 
				return exp1;
			}
		}

		public string Exp2
		{
			get 
			{ 
				return exp2;
			}
		}

		public static string FormatValue(long price)
		{
			return longFormat.FormatLong(price);
		}

		public static string FormatValue(int price)
		{
			return intFormat.FormatLong(price);
		}

		private static DecimalFormat longFormat = new DecimalFormat();
		private static DecimalFormat intFormat = new DecimalFormat();

		private static readonly DecimalFormat defaultFormat = new DecimalFormat();

		private static readonly int defaultPrecision = 4;
		private static readonly double defaultPointSize = 1.0 / 10000.0;

		private static readonly double defaultQuantityMax = 100.0;
		private static readonly double defaultQuantityMin = 1 / 4.0;
		private static readonly double defaultQuantityInc = 1 / 4.0;
		private static readonly double defaultQuantity = 1 / 4.0;
		private static readonly int defaultQuantityDec = 2;

		private static readonly DecimalFormat twoDigitFormat = new DecimalFormat();
		private static readonly DecimalFormat zeroDigitFormat = new DecimalFormat();

		static Instrument()
		{
			// The default format always shows exactly 4 decimals, matching defaultPrecision.
			// longFormat and intFormat keep the DecimalFormat defaults.
			defaultFormat.setMaximumFractionDigits(4);
			defaultFormat.setMinimumFractionDigits(4);

			twoDigitFormat.setMaximumFractionDigits(2);
			twoDigitFormat.setMinimumFractionDigits(2);

			zeroDigitFormat.setMaximumFractionDigits(0);
			zeroDigitFormat.setMinimumFractionDigits(0);
		}

		public Instrument(BaseDataCache dataCache, string name, IDataCacheAccessControl controlPoint)
			: base(dataCache)
		{
			this.name = name;
			processState = new ProcessState(this);

			// Builds the three base caches and registers them under their (period, period) keys.
			// GetLevel1Item needs these keys to find a base for derived periods.
			tickCache = new InstrumentCache(this, 0, controlPoint);
			minuteCache = new InstrumentCache(this, 60, controlPoint);
			hourCache = new InstrumentCache(this, 3600, controlPoint);

			caches.Add(GetPeriodKey(0, 0), tickCache);
			caches.Add(GetPeriodKey(60, 60), minuteCache);
			caches.Add(GetPeriodKey(3600, 3600), hourCache);

			Initialize();
		}

		public Instrument(BaseDataCache dataCache, InstrumentMessage mess, IDataCacheAccessControl controlPoint)
			: this(dataCache, mess.Name, controlPoint)
		{
			// Runs after the other constructor, so the caches and processState exist before
			// Updated is set to true at the end of UpdateFromMessage.
			UpdateFromMessage(mess);
		}

		public override void Dispose()
		{
			// Setting Updated to false resets the loaders and forgets the quote subscription
			// before the base caches cancel their loads.
			Updated = false;

			tickCache.CancelLoadData();
			minuteCache.CancelLoadData();
			hourCache.CancelLoadData();

			base.Dispose();
		}

		internal void UpdateFromMessage(InstrumentMessage mess)
		{
			// Point size and precision are set first, so the RoundValue calls below use this
			// message's values and not the defaults.
			pointSize = mess.PointSize;
			precision = mess.Precision;

			format.setMaximumFractionDigits(precision);

			// Rounds the point size to Precision decimals, to even on ties. Example:
			// 0.000100000001 with precision 4 becomes 0.0001.
			pointSize = Math.Round(pointSize, Precision, MidpointRounding.ToEven);

			open = RoundValue(mess.Open, this);
			prevClose = RoundValue(mess.Close, this);
			high = RoundValue(mess.High, this);
			low = RoundValue(mess.Low, this);
			volume = RoundValue(mess.Volume, this);

			lotSize = mess.LotSize;
			instrumentType = DataCache.GetInstrumentTypeById(mess.TypeId);
			typeId = mess.TypeId;
			// The market name comes from the instrument type and becomes empty when no type is
			// found for the id. A later quote with a non-null Market can replace it.
			market = instrumentType != null ? instrumentType.Name : "";

			if (mess.Description != null)
			{
				company = mess.Description;
			}

			exp1 = mess.Exp1;
			exp2 = mess.Exp2;

			SetMarginIntervals(mess.MarginIntervalList);

			Divider = RoundValue(mess.Divider, this);
			SwapBuy = RoundValue(mess.SwapBuy, this);
			SwapSell = RoundValue(mess.SwapSell, this);
			IsTradable = mess.IsTradable;

			// Set last, so quotes are requested only after all settings and margin intervals are
			// in place, and only if there are already subscribers.
			Updated = true;
		}
	}
}
