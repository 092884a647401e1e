using System;
using System.Collections.Generic;
using App.Settings;
using Caching;
using core.messages;
using utils;

namespace core.data
{
    /// <summary>
    /// Summary description for Account.
    /// </summary>
    public partial class Account : DataCacheBusinessObject, IComparable<Account>
    {
        public static readonly string DefaultBaseCurrency;
        private static readonly DecimalFormat moneyFormat;
        private static readonly DecimalFormat intFormat;
        private static readonly int decimalPoint;
        private static readonly double minimim;

        private readonly Dictionary<string, double> _expositions = new Dictionary<string, double>();
        private readonly Dictionary<Instrument, PositionTracker> _positions = new Dictionary<Instrument, PositionTracker>();
        private readonly List<Order> _orders = new List<Order>();
        private double _balance;
        private double _lockedSum;
        private double _profit;
        private double _minMargin;
        private double _currMargin;
        private string _acctNumber;
        private int _openPosNumber;
        private double _openOrdAmount;
        private double _openPosAmount;
        private double _openPosExposition;
        private int _openOrdNumber;
        private DecimalFormat _moneyFormat = new DecimalFormat();
        private int _decimalPoint = 2;
        private double _minimim = 0.01;
        private double _leverage = 1.0;
        private List<User> _users = new List<User>();
        private string _baseCurrency = DefaultBaseCurrency;
        private int _role;

        static Account()
        {
            DefaultBaseCurrency = StringTable.DecodeString027();
            moneyFormat = new DecimalFormat();
            moneyFormat.setMaximumFractionDigits(2);
            moneyFormat.setMinimumFractionDigits(2);
            intFormat = new DecimalFormat();
            intFormat.setMaximumFractionDigits(0);
            intFormat.setMinimumFractionDigits(0);
            decimalPoint = 2;
            minimim = 0.01;
        }

        public Account(BaseDataCache dataCache, string accountNumber)
            : base(dataCache)
        {
            _acctNumber = accountNumber;
        }

        /// <summary>
        /// Сравнение объектов с помощью сравнения строковых индентификаторов.
        /// Если удалось привести строковые идентификаторы объектов к целому типу
        /// то возвращается результат целочисленного сравнения, если нет - строкового сравнения.
        /// </summary>
        public override int CompareTo(object obj)
        {
            Account account = (Account)obj;
            int x = 0;
            int y = 0;
            if (int.TryParse(_acctNumber, out x) && int.TryParse(account._acctNumber, out y))
            {
                if (x > y)
                    return 1;
                if (x < y)
                    return -1;
                return 0;
            }
            if (_acctNumber != null && account._acctNumber != null)
                return _acctNumber.CompareTo(account._acctNumber);
            if (_acctNumber != null)
                return 1;
            if (account._acctNumber != null)
                return -1;
            return 0;
        }

        /// <summary>
        /// Сравнение объектов с помощью сравнения их строковых представлений
        /// </summary>
        public int CompareTo(Account other)
        {
            return string.Compare(ToString(), other.ToString());
        }

        /// <summary>
        /// Возвращает экспозицию на указанную валюту
        /// </summary>
        public double GetExposition(string exp)
        {
            lock (_positions)
            {
                double x = 0.0;
                if (_expositions.TryGetValue(exp, out x))
                    return x;
                return 0.0;
            }
        }

        /// <summary>
        /// Возвращает список валют по которым у Аккаунта есть открытые экспозиции в порядке открытия этих экспозиций
        /// </summary>
        public string[] Expositions
        {
            get
            {
                lock (_positions)
                {
                    string[] result = new string[_expositions.Keys.Count];
                    _expositions.Keys.CopyTo(result, 0);
                    return result;
                }
            }
        }

        /// <summary>
        /// Метод для обновления экспозиций по валютам после появлениея новоой позиции
        /// </summary>
        private void UpdateNewPositionExposition(Position pos)
        {
            if (_expositions.ContainsKey(pos.Exp1))
                _expositions[pos.Exp1] = _expositions[pos.Exp1] + pos.AmountExp1;
            else
                _expositions[pos.Exp1] = pos.AmountExp1;
            // значения обновления по 2-ой валюте позиции
            if (_expositions.ContainsKey(pos.Exp2))
                _expositions[pos.Exp2] = _expositions[pos.Exp2] + pos.AmountExp2;
            else
                _expositions[pos.Exp2] = pos.AmountExp2;
        }

        /// <summary>
        /// Метод для обновления экспозиций по валютам после закрытия позиции
        /// </summary>
        private void UpdateClosePositionExposition(Position pos)
        {
            // значения обновления по 1-ой валюте позиции
            if (_expositions.ContainsKey(pos.Exp1))
                _expositions[pos.Exp1] = _expositions[pos.Exp1] - pos.AmountExp1;
            // значения обновления по 2-ой валюте позиции
            if (_expositions.ContainsKey(pos.Exp2))
                _expositions[pos.Exp2] = _expositions[pos.Exp2] - pos.AmountExp2;
        }

        /// <summary>
        /// Метод для получения суммарного объёма покупок по Инструменту с момента установления StartTime 
        /// </summary>
        public long GetBuyUnitAmount(Instrument inst)
        {
            lock (_positions)
            {
                PositionTracker grp;
                if (_positions.TryGetValue(inst, out grp))
                    return grp.BuyUnitAmount;
                return 0L;
            }
        }

        /// <summary>
        /// Метод для получения суммарного объёма покупок по Инструменту в валюте призведения с момента установления StartTime 
        /// </summary>
        public double GetBuyAmount(Instrument inst)
        {
            lock (_positions)
            {
                PositionTracker grp;
                if (_positions.TryGetValue(inst, out grp))
                    return grp.BuyAmount;
                return 0.0;
            }
        }

        /// <summary>
        /// Метод для получения суммарного объёма продаж по указанному Инструменту с момента последней полной разборки Аккаунта
        /// </summary>
        public double SellAmount(Instrument inst)
        {
            lock (_positions)
            {
                PositionTracker grp;
                if (_positions.TryGetValue(inst, out grp))
                    return grp.SellAmount;
                return 0.0;
            }
        }

        /// <summary>
        /// Метод для получения средней цены покупки по указанному Инструменту с момента последней полной разборки Аккаунта
        /// </summary>
        public double GetAverageBuyPrice(Instrument inst)
        {
            lock (_positions)
            {
                PositionTracker grp;
                if (_positions.TryGetValue(inst, out grp))
                    return grp.BuyAveragePrice;
                return 0.0;
            }
        }

        /// <summary>
        /// Метод для получения средней цены продажи по указанному Инструменту с момента последней полной разборки Аккаунта
        /// </summary>
        public double GetAverageSellPrice(Instrument inst)
        {
            lock (_positions)
            {
                PositionTracker grp;
                if (_positions.TryGetValue(inst, out grp))
                    return grp.SellAveragePrice;
                return 0.0;
            }
        }

        /// <summary>
        /// Метод для получения прибыли по указанному Инструменту с момента установления StartTime 
        /// </summary>
        public double GetProfitAcc(Instrument inst)
        {
            lock (_positions)
            {
                PositionTracker grp;
                if (_positions.TryGetValue(inst, out grp))
                    return grp.ProfitAccumulated;
                return 0.0;
            }
        }

        /// <summary>
        /// Метод для получения накопленной экспозиции по указанному Инструменту с момента установления StartTime 
        /// </summary>
        public double GetExpositionAcc(Instrument inst)
        {
            lock (_positions)
            {
                PositionTracker grp;
                if (_positions.TryGetValue(inst, out grp))
                    return grp.ExpositionAccumulated;
                return 0.0;
            }
        }

        /// <summary>
        /// Добавление позиции в список позиций конкретного аккаунта
        /// </summary>
        internal void AddPosition(Position pos)
        {
            if (pos.Account == this)
            {
                lock (_positions)
                {
                    if (!_positions.ContainsKey(pos.Instrument))
                        _positions.Add(pos.Instrument, new PositionTracker(this, pos.Instrument, Leverage));
                    PositionTracker grp = _positions[pos.Instrument];
                    grp.Add(pos);
                    UpdateNewPositionExposition(pos);
                }
            }
            else
                throw new Exception(StringTable.DecodeString031());
        }

        /// <summary>
        /// Removes a closed position from the account's positions and expositions
        /// </summary>
        internal void RemovePosition(Position pos)
        {
            lock (_positions)
            {
                PositionTracker grp;
                if (_positions.TryGetValue(pos.Instrument, out grp) && grp.Remove(pos))
                {
                    UpdateClosePositionExposition(pos);
                    if (grp.IsEmpty)
                        _positions.Remove(pos.Instrument);
                }
            }
        }

        /// <summary>
        /// Получение списка всех текущих позиций трейдера
        /// </summary>
        public Position[] PositionList
        {
            get
            {
                lock (_positions)
                {
                    List<Position> buffer = new List<Position>();
                    foreach (PositionTracker instrumentPositions in _positions.Values)
                        instrumentPositions.CopyPositionsInto(buffer);
                    return buffer.ToArray();
                }
            }
        }

        /// <summary>
        /// Закрытие всех позиций без проведения финансовых взаиморасчётов по позициям
        /// </summary>
        internal void ClearPositions()
        {
            lock (_positions)
            {
                _positions.Clear();
            }
        }

        /// <summary>
        /// Добавляет активную заявку в список заявок аккаунта.
        /// Заявка другого аккаунта вызывает исключение.
        /// </summary> 
        internal void AddOrder(Order order)
        {
            if (order.Account == this)
            {
                lock (_orders)
                {
                    if (order.Active && order.OrderType != OrderType.IfDone && !_orders.Contains(order))
                        _orders.Add(order);
                }
            }
            else
                throw new Exception(StringTable.DecodeString029());
        }

        /// <summary>
        /// Удаляет заявку из списка заявок аккаунта.
        /// Заявка другого аккаунта вызывает исключение.
        /// </summary>
        internal void RemoveOrder(Order order)
        {
            if (order.Account == this)
            {
                lock (_orders)
                {
                    if (_orders.Contains(order))
                        _orders.Remove(order);
                }
            }
            else
                throw new Exception(StringTable.DecodeString028());
        }

        internal void ClearOrders()
        {
            lock (_orders)
            {
                _orders.Clear();
            }
        }

        public Order[] OrderList
        {
            get
            {
                lock (_orders)
                {
                    return _orders.ToArray();
                }
            }
        }

        /// <summary>
        /// Метод возвращает отформатированную строку с числовым значеним валюты 
        /// баланса аккаунта с заранее заданным форматом и символом валюты баланса аккаунта
        /// </summary>
        /// <param name="value">Значение для форматирования</param>
        /// <param name="acc">Аккаунт конкретного трейдера</param>
        public static string FormatValue(double value, Account acc)
        {
            return FormatValue(value, acc, true);
        }

        /// <summary>
        /// Метод возвращает отформатированную строку с числовым значеним баланса аккаунта 
        /// с заранее заданным форматом и возможно с символом валюты баланса аккаунта
        /// </summary>
        /// <param name="value">Значение для форматирования</param>
        /// <param name="acc">Аккаунт конкретного трейдера</param>
        /// <param name="showCurrency">Флаг отображения валюты баланса аккаунта</param>
        public static string FormatValue(double value, Account acc, bool showCurrency)
        {
            if (acc != null)
            {
                value = Math.Round(value, acc._decimalPoint);
                if (showCurrency)
                {
                    if (Math.Abs(value - Math.Round(value)) < acc._minimim)
                        return intFormat.FormatDouble(Math.Round(value)) + StringTable.DecodeString024() + acc.BaseCurrency;
                    return acc._moneyFormat.FormatDouble(value) + StringTable.DecodeString025() + acc.BaseCurrency;
                }
                if (Math.Abs(value - Math.Round(value)) < acc._minimim)
                    return intFormat.FormatDouble(Math.Round(value)) + StringTable.DecodeString026();
                return acc._moneyFormat.FormatDouble(value);
            }
            value = Math.Round(value, decimalPoint);
            if (Math.Abs(value - Math.Round(value)) < minimim)
                return intFormat.FormatDouble(Math.Round(value)) + StringTable.DecodeString026();
            return moneyFormat.FormatDouble(Math.Round(value, 2));
        }

        /// <summary>
        /// Метод производит округление значения с точностью соответствующей задаваемым количеством знаков после запятой
        /// </summary>
        public static double RoundValue(double value, Account acc)
        {
            if (acc != null)
                value = Math.Round(value, acc._decimalPoint);
            else
                value = Math.Round(value, decimalPoint);
            return value;
        }

        /// <summary>
        /// Формат для отображения баланса трейдера
        /// </summary>
        public int CurrencyDecimalPoint
        {
            get { return _decimalPoint; }
            set
            {
                _decimalPoint = value;
                _moneyFormat.setMaximumFractionDigits(value);
                _moneyFormat.setMinimumFractionDigits(value);
                _minimim = Math.Round(Math.Pow(10.0, -Math.Round((double)value)), value);
            }
        }

        /// <summary>
        /// Баланс клиента на счету.
        /// </summary>
        public double Balance
        {
            get { return _balance; }
        }

        /// <summary>
        /// Сумма заблокированных средств.
        /// </summary>
        public double LockedSum
        {
            get { return _lockedSum; }
        }

        /// <summary>
        /// Текущая прибыль - сумма итоговых результатов по всем открытым позициям.
        /// </summary>
        public double Profit
        {
            get { return _profit; }
        }

        /// <summary>
        /// Минимальное кол-во маржи для открытия позиций.
        /// </summary>
        public double MinMargin
        {
            get { return _minMargin; }
        }

        /// <summary>
        /// Текущее минимальное количество маржи для открытия позиции.
        /// </summary>
        public double CurrMargin
        {
            get { return _currMargin; }
        }

        /// <summary>
        /// Идентификатор счета.
        /// </summary>
        public string AcctNumber
        {
            get { return _acctNumber; }
        }

        /// <summary>
        /// Кол-во открытых клиентом позиций.
        /// </summary>
        public int OpenPosNumber
        {
            get { return _openPosNumber; }
        }

        /// <summary>
        /// Общий размер всех заявок, влияющих обязательства трейдера
        /// </summary>
        public double OpenOrdAmount
        {
            get { return _openOrdAmount; }
        }

        /// <summary>
        /// Общий размер всех позиций, влияющих обязательства трейдера
        /// </summary>
        public double OpenPosAmount
        {
            get { return _openPosAmount; }
        }

        /// <summary>
        /// Общая экспозиция, по позициям трейдера (кол-во позиций, которые следует закрыть, чтобы привести трейдера в нейтральное положение - общее количество по всем позициям по одной стороне минус количество по другой стороне)
        /// </summary>
        public double OpenPosExposition
        {
            get { return _openPosExposition; }
        }

        /// <summary>
        /// Количество активных ордеров.
        /// </summary>
        public int OpenOrdNumber
        {
            get { return _openOrdNumber; }
        }

        /// <summary>
        /// Кредитное плечо аккаунта
        /// </summary>
        public double Leverage
        {
            get { return _leverage; }
        }

        public override void Dispose()
        {
            ClearOrders();
            ClearPositions();
            base.Dispose();
        }

        /// <summary>
        /// First of the account users
        /// </summary>
        public User User
        {
            get
            {
                if (_users.Count <= 0)
                    return null;
                return _users[0];
            }
        }

        public List<User> Users
        {
            get { return _users; }
        }

        public override void UpdateByMessage(Message msg)
        {
            if (msg is AccountStatusMessage)
            {
                AccountStatusMessage accStatusMsg = (AccountStatusMessage)msg;
                _role = accStatusMsg.Role;
                _balance = accStatusMsg.Balance;
                _leverage = accStatusMsg.Leverage;
            }
            else if (msg is BalanceMessage)
            {
                BalanceMessage balanceMsg = (BalanceMessage)msg;
                _balance = balanceMsg.Balance;
                _lockedSum = balanceMsg.LockedSum;
            }
            OnChange(EventArgs.Empty);
        }

        public static double GetAccountPrice(double price, string exp1, string exp2, Account acc)
        {
            if (acc != null && acc.BaseCurrency != exp1)
            {
                string exchInstrumentName = exp2 + StringTable.DecodeString023() + acc._baseCurrency;
                Instrument instrument = acc.DataCache.GetInstrumentByName(exchInstrumentName);
                double exch = instrument.Bid;
                if (exch > 0.0)
                    return price * exch;
                exchInstrumentName = acc._baseCurrency + StringTable.DecodeString023() + exp2;
                instrument = acc.DataCache.GetInstrumentByName(exchInstrumentName);
                exch = instrument.Bid;
                if (exch > 0.0)
                    return price / exch;
                return price;
            }
            return 1.0;
        }

        public static double GetAccountProfit(double exp2Profit, string exp2, Account acc)
        {
            if (acc != null && acc.BaseCurrency != exp2)
            {
                string exchInstrumentName = exp2 + StringTable.DecodeString023() + acc._baseCurrency;
                Instrument instrument = acc.DataCache.GetInstrumentByName(exchInstrumentName);
                double exch = instrument.Bid;
                if (exch > 0.0)
                    return RoundValue(exp2Profit * exch, acc);
                exchInstrumentName = acc._baseCurrency + StringTable.DecodeString023() + exp2;
                instrument = acc.DataCache.GetInstrumentByName(exchInstrumentName);
                exch = instrument.Bid;
                if (exch > 0.0)
                    return RoundValue(exp2Profit / exch, acc);
            }
            return exp2Profit;
        }

        public string BaseCurrency
        {
            get { return _baseCurrency; }
        }

        public int Role
        {
            get { return _role; }
        }

        public string Name
        {
            get
            {
                User user = this.User;
                string result = _acctNumber;
                if (user != null)
                {
                    if (user.Accounts.Count > 1)
                        result = user.Login + StringTable.DecodeString022() + result;
                    else
                        result = user.Login;
                }
                return result;
            }
        }

        public string FullName
        {
            get { return Name + GetVendorName(); }
        }

        public override string ToString()
        {
            return FullName;
        }
    }
}
