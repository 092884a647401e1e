/*
 * Holds the shared numeric codes for price fields, indicator modes, drawing styles, order types,
 * sides, time in force, spread modes, client kinds and server responses. It also translates
 * between those codes and localized display text from Resources. Pure helpers derive prices and
 * order kinds: ConvertToSLTPPrices turns point offsets into stop-loss and take-profit prices, and
 * GetOpenOrderType and GetCloseOrderType pick limit or stop from where a price lies against the
 * current quote. The static constructor fills four pairs of forward and reverse dictionaries once,
 * before first use of the class, and the name lookups only read them afterwards. Unknown names
 * give -1 and unknown ids give null, while the role and side converters throw ArgumentException
 * instead.
 */
namespace core {
  using System;
  using System.Collections.Generic;
  using System.Drawing;

  public partial class Const {
    /// <summary>
    /// Equals TimeSpan.TicksPerSecond, the number of 100-nanosecond DateTime ticks in one second;
    /// multiply seconds by it to get ticks.
    /// </summary>
    public const long SEC_LENGTH = 10000000L;
    /// <summary>
    /// 24 * 60 * 60 = 86400 seconds, folded at compile time; SEC_INDAY * SEC_LENGTH gives the ticks
    /// in one day.
    /// </summary>
    public const long SEC_INDAY = 24 * 60 * 60;

    /// <summary>
    /// Built without a DateTimeKind, so its Kind is Unspecified and comparisons with UTC or local
    /// values do no conversion; being static readonly rather than const, it is created when the
    /// class initializes.
    /// </summary>
    public static readonly DateTime MIN_DATETIME = new DateTime(1970, 1, 1, 0, 0, 0);

    /** Const for indicators  */
    public const int MAX_SERIES_CAPACITY = 300000;

    /** Const for exchange  */
    public const int MIN_TRAIL_STEP = 10;
    public const int MIN_TRAIL_OFFSET = 10;

    /// <summary>
    /// Default price formatting uses four fraction digits, so the smallest change of 0.0001 is
    /// exactly one unit in the last shown digit.
    /// </summary>
    public const int DEFAULT_CURRENCY_MAXFRAC = 4;
    public const int DEFAULT_CURRENCY_MINFRAC = 4;
    public const int DEFAULT_CURRENCY_DECIMAL = 4;
    public const double DEFAULT_CURRENCY_MINCHANGE = 0.0001;

    public const double DEFAULT_QTY_MAX = 100; // 100 lots
    /// <summary>
    /// With minimum and increment both 0.25, allowed sizes step 0.25, 0.50, 0.75 up to the 100
    /// maximum, 400 steps in all; two decimals are enough to show every one of them.
    /// </summary>
    public const double DEFAULT_QTY_MIN = 0.25;
    public const double DEFAULT_QTY_INC = 0.25;
    public const double DEFAULT_QTY = 0.25;
    public const int DEFAULT_QTY_DEC = 2;

    public const int MODE_ASK = 0;
    public const int MODE_BID = 1;
    public const int MODE_LASTPRICE = 2;

    /// <summary>
    /// Price field selectors for bar series; MODE_VOLUME and MODE_TIME sit outside the 0 to 6 run
    /// of price fields.
    /// </summary>
    public const int MODE_OPEN = 0;
    public const int MODE_CLOSE = 1;
    public const int MODE_HIGH = 2;
    public const int MODE_LOW = 3;
    public const int MODE_MEDIUM = 4;
    public const int MODE_TYPICAL = 5;
    public const int MODE_WEIGHTED = 6;
    public const int MODE_VOLUME = 10;
    public const int MODE_TIME = -2;

    public const int MODE_UPPER = 0;
    public const int MODE_LOWER = 1;
    public const int MODE_MIDDLE = 2;

    /// <summary>
    /// Zero-based index of an indicator's output line, first through tenth.
    /// </summary>
    public const int MODE_FIRST = 0;
    public const int MODE_SECOND = 1;
    public const int MODE_THIRD = 2;
    public const int MODE_FOURTH = 3;
    public const int MODE_FIFTH = 4;
    public const int MODE_SIX = 5;
    public const int MODE_SEVEN = 6;
    public const int MODE_EIGHT = 7;
    public const int MODE_NINE = 8;
    public const int MODE_TEN = 9;

    public const int MODE_RSI_SIMPLE = 0;
    public const int MODE_RSI_EXPONENTIAL = 1;

    public const int MODE_STOPLOSS = 0;
    public const int MODE_TAKEPROFIT = 1;
    public const int MODE_VALUES = 2;
    public const int MODE_DETAILS = 3;
    /// <summary>
    /// MODE_FILE and MODE_DETAILS both equal 3, so code that switches on this value cannot tell
    /// them apart.
    /// </summary>
    public const int MODE_FILE = 3;

    public const int MODE_SMA = 0;
    public const int MODE_EMA = 1;
    public const int MODE_SMMA = 2;
    public const int MODE_LWMA = 3;
    /// <summary>
    /// MODE_LWMA and MODE_WMA share the value 3, so either one selects the same branch wherever the
    /// value is compared.
    /// </summary>
    public const int MODE_WMA = 3;
    public const int MODE_TMA = 4;
    public const int MODE_VMA = 5;
    public const int MODE_KAMA = 6;
    public const int MODE_VIDYA = 7;
    public const int MODE_WWMA = 8;
    public const int MODE_HMA = 9;
    public const int MODE_FRAMA = 10;

    public const int MODE_SUBTRACT = 0;
    public const int MODE_RELATIVE = 1;
    public const int MODE_RATE = 2;
    public const int MODE_PERCENT = 3;
    public const int MODE_SUM = 4; // LabelValues summary
    public const int MODE_MULTIPLY = 5;

    /// <summary>
    /// Comparison modes turned into display text by CompareModeToString.
    /// </summary>
    public const int MODE_MORE = 0;
    public const int MODE_LESS = 1;
    public const int MODE_EQMORE = 2;
    public const int MODE_EQLESS = 3;
    public const int MODE_CROSSUP = 4;
    public const int MODE_CROSSDOWN = 5;
    public const int MODE_DIFFMORE = 6; // difference between 'greater' and 'less' exceeds
    public const int MODE_DIFFLESS = 7; // difference between 'greater' and 'less' is less than
    public const int MODE_DIFF = 8;

    public const int MODE_GATORJAW = 0;
    public const int MODE_GATORTEETH = 1;
    public const int MODE_GATORLIPS = 2;

    public const int MODE_MAIN = 0;
    public const int MODE_SIGNAL = 1;
    public const int MODE_DIFFERENCE = 2;

    public const int MODE_MINUSDI = 1;
    public const int MODE_PLUSDI= 2;

    public const int MODE_TENKANSEN = 0;
    public const int MODE_KIJUNSEN = 1;
    public const int MODE_SENKOUSPANA = 2;
    public const int MODE_SENKOUSPANB = 3;
    public const int MODE_CHINKOUSPAN = 4;

    public const int GRADIENT_NONE = 0;
    public const int GRADIENT_SIMPLE = 1;
    public const int GRADIENT_LINEAR = 2;

    public const int STYLE_SOLID = 0;
    public const int STYLE_DOT = 1;
    public const int STYLE_DASH = 2;
    public const int STYLE_DASHDOT = 3;
    public const int STYLE_LONGDASH = 4;
    public const int STYLE_HISTOGRAM = 5;
    public const int STYLE_CLOUD = 6;
    public const int STYLE_NODE = 7; // used in Forest only

    /// <summary>
    /// Price chart styles, numbered 0 to 12 without gaps.
    /// </summary>
    public const int PRICESTYLE_OHLC = 0;
    public const int PRICESTYLE_HLC = 1;
    public const int PRICESTYLE_CANDLE = 2;
    public const int PRICESTYLE_LINE = 3;
    public const int PRICESTYLE_SOLID = 4;
    public const int PRICESTYLE_OHLCSOLID = 5;
    public const int PRICESTYLE_HISTOGRAM = 6;
    public const int PRICESTYLE_FOREST = 7;
    public const int PRICESTYLE_KAGI = 8;
    public const int PRICESTYLE_RENKO = 9;
    public const int PRICESTYLE_POINTFIGURE = 10;
    public const int PRICESTYLE_DOTLINE = 11;
    public const int PRICESTYLE_DOT = 12;

    /** consts for rate value responses  */
    public const int VALUE_RESP_SUCCESS = 0;
    /// <summary>
    /// Codes 1 to 12 follow VALUE_RESP_SUCCESS (0) without gaps.
    /// </summary>
    public const int VALUE_RESP_TIMEOUT = 1;
    public const int VALUE_RESP_INVPARAM = 2;
    public const int VALUE_RESP_SOMEINVPARAMS = 3;
    public const int VALUE_RESP_SERVERR = 4;
    public const int VALUE_RESP_DISCONNECTED = 5;
    public const int VALUE_RESP_CANCELED = 6;
    public const int VALUE_RESP_NOVENDOR = 7;
    public const int VALUE_RESP_INVALIDDATA = 8;
    public const int VALUE_RESP_NODATA = 9;
    public const int VALUE_RESP_INCOMPLETE = 10;
    public const int VALUE_RESP_FORBIDDEN = 11;
    public const int VALUE_RESP_TRADING_UNAVAILABLE = 12;

    /** Consts for client roles  */
    public const int VALUE_ROLE_USER = 0;
    /// <summary>
    /// There is no value 1; RoleType(string) and RoleType(int) accept only this code and
    /// VALUE_ROLE_USER.
    /// </summary>
    public const int VALUE_ROLE_BROKER = 2;

    /** Consts for client types  */
    public const int VALUE_CLIENT_UNKNOWN = 0;
    /// <summary>
    /// Values are not in declaration order (NET is 5, POCKET 3); ClientType maps each in both
    /// directions and falls back to VALUE_CLIENT_UNKNOWN.
    /// </summary>
    public const int VALUE_CLIENT_JAVA = 1;
    public const int VALUE_CLIENT_NET = 5;
    public const int VALUE_CLIENT_POCKET = 3;
    public const int VALUE_CLIENT_HTML = 4;
    public const int VALUE_CLIENT_MOBILE = 6;

    /** Consts for instruments  */
    public const int VALUE_NO_OPERATION = 0;
    /// <summary>
    /// BuySellString converts these side codes to and from text, and the price helpers treat
    /// VALUE_BUY as one case and every other value as the selling case.
    /// </summary>
    public const int VALUE_BUY = 10000;
    public const int VALUE_SELL = 10001;
    public const int VALUE_SELLSHT = 10002;

    /** Consts for orders  */
    public const int VALUE_AGENCY = 10020;
    public const int VALUE_PRINCIPAL = 10021;
    public const int VALUE_AON = 10047;
    public const int VALUE_COND_ORD_LMT = 10036; // Far east

    public const int VALUE_COND_ORD_MKT = 10035; // Far east
    public const int VALUE_DISCRETIONARY = 10043;
    public const int VALUE_HIDDEN = 10041;
    /// <summary>
    /// Order type codes lie in 10020 to 10074, apart from the side codes (10000 to 10002) and the
    /// time-in-force codes (10008 to 10013).
    /// </summary>
    public const int VALUE_LIMIT = 10030;
    public const int VALUE_LIMIT_CLOSE = 10057;
    public const int VALUE_LIMIT_OPEN = 10056;
    public const int VALUE_LIMIT_TRAIL = 10054;
    public const int VALUE_LIMIT_TTO = 10050;
    public const int VALUE_MARKET = 10031;
    public const int VALUE_MARKET_CLOSE = 10039;
    public const int VALUE_MARKET_OPEN = 10038;
    public const int VALUE_MARKET_TRAIL = 10055;
    public const int VALUE_MARKET_TTO = 10051;
    public const int VALUE_NORMAL = 10042; // NorthAmerica
    public const int VALUE_NOW = 10048;
    public const int VALUE_PART = 10046;
    public const int VALUE_PNP = 10045;
    public const int VALUE_RESERVE = 10040;
    public const int VALUE_RSV_DISC = 10044; // Reserve and Discretionary
    public const int VALUE_RSV_TTO = 10052;
    public const int VALUE_STOP_LIMIT = 10033;
    public const int VALUE_STOP_MARKET = 10032;
    public const int VALUE_STOP_TTO = 10053;
    public const int VALUE_THRU = 10049;
    public const int VALUE_TRAILING_STOP = 10034;

    /// <summary>
    /// Same value as VALUE_OCO_ORDER (10037).
    /// </summary>
    public const int VALUE_TTO_ORDER = 10037;

    public const int VALUE_LIMIT_STOPMKT = 10064;
    public const int VALUE_STOP_TRAIL = 10065;
    public const int VALUE_RSV_PEGGED = 10066;
    public const int VALUE_STOPLMT_TTO = 10067;
    public const int VALUE_PEGGED = 10062;
    public const int VALUE_VWAP = 10063;
    public const int VALUE_STOPLMT_TRAIL = 10068;
    public const int VALUE_STRADDLE = 10058;
    public const int VALUE_STRANGLE = 10059;

    /// <summary>
    /// Equal to VALUE_TTO_ORDER, so the name tables built in the static constructor hold one entry
    /// for 10037, and OrderTypeName(VALUE_TTO_ORDER) returns the OCO text.
    /// </summary>
    public const int VALUE_OCO_ORDER = 10037;

    /// <summary>
    /// Codes from 10070 onward include VALUE_SLTP_LIMIT and VALUE_SLTP_STOP, the results of
    /// GetCloseOrderType; VALUE_STOP, not VALUE_STOP_MARKET, is what GetOpenOrderType returns.
    /// </summary>
    public const int VALUE_MANUAL = 10070;
    public const int VALUE_SLTP_LIMIT = 10071;
    public const int VALUE_SLTP_STOP = 10072;
    public const int VALUE_STOP = 10073;
    public const int VALUE_POSITION = 10074;

    /** Consts for spread mode  */
    public const int VALUE_SPREAD_NOTFIXED = 0;
    /// <summary>
    /// SpreadMode names these modes and SpreadModes lists them.
    /// </summary>
    public const int VALUE_SPREAD_BYBID = 1;
    public const int VALUE_SPREAD_BYASK = 2;
    public const int VALUE_SPREAD_BIDPLUSASKDIV2 = 3;

    /** Consts for time in force  */
    public const int VALUE_DAY = 10011;
    /// <summary>
    /// TIFName maps these time-in-force codes to and from localized text.
    /// </summary>
    public const int VALUE_DAYPLUS = 10009;
    public const int VALUE_DAYNB = 10013;
    public const int VALUE_GTC = 10008;
    public const int VALUE_GTX = 10012;
    public const int VALUE_IOC = 10010;

    /** Consts for option type  */
    public const int VALUE_OPTION_CALL = 0;
    public const int VALUE_OPTION_PUT = 1;
    public const int VALUE_OPTION_BOTH = 2;

    // Quote levels
    public const int QUOTE_LEVEL1 = 1;
    /// <summary>
    /// Powers of two, so levels can be combined as bit flags, e.g. QUOTE_LEVEL1 | QUOTE_TRADES = 5,
    /// and tested with &amp;.
    /// </summary>
    public const int QUOTE_LEVEL2 = 2;
    public const int QUOTE_TRADES = 4;
    public const int QUOTE_OPTIONS = 8;

    /// <summary>
    /// Literal text; IsAll compares against the localized Resources.SMeaningAll instead of this
    /// value.
    /// </summary>
    public const string All = "All";

    /// <summary>
    /// Tests each code in turn. Any value outside 0 to 8 falls through to the cross-down label, so
    /// an unknown mode reads the same as MODE_CROSSDOWN.
    /// </summary>
    public static string CompareModeToString(int compareMode) {
      if (compareMode == MODE_MORE) {
        return Resources.MoreMode;
      }
      if (compareMode == MODE_LESS) {
        return Resources.LessMode;
      }
      if (compareMode == MODE_EQMORE) {
        return Resources.EqualMoreMode;
      }
      if (compareMode == MODE_EQLESS) {
        return Resources.EqualLessMode;
      }
      if (compareMode == MODE_CROSSUP) {
        return Resources.CrossUpMode;
      }
      if (compareMode == MODE_CROSSDOWN) {
        return Resources.CrossDownMode;
      }
      if (compareMode == MODE_DIFFMORE) {
        return Resources.DiffMoreMode;
      }
      if (compareMode == MODE_DIFFLESS) {
        return Resources.DiffLessMode;
      }
      if (compareMode == MODE_DIFF) {
        return Resources.DiffMode;
      }
      return Resources.CrossDownMode;
    }

    /// <summary>
    /// Convert SL/TP offsets from pips to prices.
    /// </summary>
    /// <param name="instrument">Instrument used for conversions.</param>
    /// <param name="operation">Operation type: VALUE_BUY, VALUE_SELL, etc. </param>
    /// <param name="price">Opening price for position, put, stop-limit order. </param>
    /// <param name="slOffset">SL offset in points. </param>
    /// <param name="tpOffset">TP offset in points. </param>
    /// <remarks>
    /// SL/TP in prices is returned as current value of slOffset and tpOffset.
    /// </remarks>
    public static void ConvertToSLTPPrices(data.Instrument instrument,
        int operation, double price,
        ref double slOffset, ref double tpOffset) {
      // Only VALUE_BUY takes the buy branch; VALUE_SELL, VALUE_SELLSHT and any other code are
      // handled as selling. An offset of zero or less is left untouched and is not converted.
      if (operation == VALUE_BUY) {
        // Convert SL/TP offset (pips) into prices
        if (slOffset > 0) {
          // For a buy the stop sits below the price: with price 1.2500, BasePoint 0.0001 and
          // slOffset 20, a rounded distance of 0.0020 gives 1.2480.
          slOffset = price - data.Instrument.RoundValueNew(
              instrument.BasePoint*slOffset, instrument);
        }
        if (tpOffset > 0) {
          // The take-profit lies above a buy: tpOffset 30 in the same example gives 1.2500 +
          // 0.0030 = 1.2530.
          tpOffset = price + data.Instrument.RoundValueNew(
              instrument.BasePoint*tpOffset, instrument);
        }
      } else {
        // Convert SL/TP offset (pips) into prices
        if (slOffset > 0) {
          // Selling mirrors the buy case: the stop goes above the price and the target below, so
          // slOffset 20 from 1.2500 gives 1.2520.
          slOffset = price + data.Instrument.RoundValueNew
              (instrument.BasePoint*slOffset, instrument);
        }
        if (tpOffset > 0) {
          tpOffset = price - data.Instrument.RoundValueNew
              (instrument.BasePoint*tpOffset, instrument);
        }
      }
      // Clamps negatives to 0. This covers offsets passed in below zero and prices that came out
      // below zero, e.g. a sell target from 0.0010 minus 30 points of 0.0001 gives -0.0020 and
      // becomes 0.
      if (slOffset < 0) {
        slOffset = 0;
      }
      if (tpOffset < 0) {
        tpOffset = 0;
      }
    }

    /// <summary>
    /// Return type of order by price. These method returns VALUE_LIMIT or 
    /// VALUE_STOP
    /// </summary>
    /// <param name="instrument">Instrument used for convertions.</param>
    /// <param name="operation">BUY, SELL, or SELLSHT.</param>
    /// <param name="price">Order price.</param>
    /// <returns> Type of order VALUE_LIMIT or VALUE_STOP. </returns> 
    public static int GetOpenOrderType(data.Instrument instrument,
        int operation, double price) {
      // A buy priced above the current ask is a stop, and at or below the ask it is a limit. With
      // ask 1.2502, a price of 1.2510 gives VALUE_STOP and 1.2502 gives VALUE_LIMIT.
      if (operation == VALUE_BUY) {
        double ask = instrument.Ask;
        if (price > ask) {
          return VALUE_STOP;
        }
        return VALUE_LIMIT;
      }
      // Every non-buy side is measured against the bid: below it is a stop, at or above it is a
      // limit.
      double bid = instrument.Bid;
      if (price < bid) {
        return VALUE_STOP;
      }
      return VALUE_LIMIT;
    }

    /// <summary>
    /// Decides whether a closing level at price acts as a limit or a stop, measured against the
    /// price the order would exit at.
    /// </summary>
    public static int GetCloseOrderType(data.Order order, double price) {
      double expectedPrice = 0;

      // An open position exits on the opposite side of the quote, so a buy closes at the bid and
      // any other side at the ask.
      if (order is data.Position) {
        expectedPrice = order.BuySell == VALUE_BUY ? order.Instrument.Bid
           : order.Instrument.Ask;
      } else {
        // For a pending order the exit is estimated from its own price and the instrument spread:
        // a buy at 1.2500 with spread 0.0002 expects 1.2498, and a sell expects 1.2502.
        expectedPrice = order.BuySell == VALUE_BUY ? (double) order.Price - order.Instrument.Spread
           : (double) order.Price + order.Instrument.Spread;
      }

      // A buy closing above the expected exit is a limit, and at or below it a stop; other sides
      // mirror this, and equality again gives a stop. For a buy position with bid 1.2500, a price
      // of 1.2550 gives VALUE_SLTP_LIMIT and 1.2450 gives VALUE_SLTP_STOP.
      switch (order.BuySell) {
        case VALUE_BUY:
          if (price > expectedPrice) {
            return VALUE_SLTP_LIMIT;
          } else {
            return VALUE_SLTP_STOP;
          }
        default:
          if (price < expectedPrice) {
            return VALUE_SLTP_LIMIT;
          } else {
            return VALUE_SLTP_STOP;
          }
      }
    }

    /// <summary>
    /// Case-insensitive parse of a role word. Any other text throws ArgumentException carrying the
    /// input, and a null string throws at ToLower.
    /// </summary>
    public static int RoleType(string roleType) {
      switch (roleType.ToLower()) {
        case "broker":
          return VALUE_ROLE_BROKER;
        case "user":
          return VALUE_ROLE_USER;
        default:
          throw new ArgumentException
              (string.Format(Resources.ErrInconsistencyInRoleType, roleType));
      }
    }

    /// <summary>
    /// Inverse of the string overload, but it yields localized Resources text; codes other than the
    /// two roles throw ArgumentException.
    /// </summary>
    public static string RoleType(int roleType) {
      switch (roleType) {
        case VALUE_ROLE_BROKER:
          return Resources.SBroker;
        case VALUE_ROLE_USER:
          return Resources.SUser;
        default:
          throw new ArgumentException(string.Format(Resources.ErrWrongParameterValue, roleType));
      }
    }

    /// <summary>
    /// Unlike RoleType, unknown text does not throw but maps to VALUE_CLIENT_UNKNOWN; null still
    /// throws at ToLower.
    /// </summary>
    public static int ClientType(string clientType) {
      switch (clientType.ToLower()) {
        case "java":
          return VALUE_CLIENT_JAVA;
        case "net":
          return VALUE_CLIENT_NET;
        case "pocket":
          return VALUE_CLIENT_POCKET;
        case "html":
          return VALUE_CLIENT_HTML;
        case "mobile":
          return VALUE_CLIENT_MOBILE;
        default:
          return VALUE_CLIENT_UNKNOWN;
      }
    }

    /// <summary>
    /// Unknown codes, including VALUE_CLIENT_UNKNOWN itself, return Resources.Unknow.
    /// </summary>
    public static string ClientType(int clientType) {
      switch (clientType) {
        case VALUE_CLIENT_JAVA:
          return Resources.Java;
        case VALUE_CLIENT_NET:
          return Resources.NET;
        case VALUE_CLIENT_POCKET:
          return Resources.Pocket;
        case VALUE_CLIENT_HTML:
          return Resources.HTML;
        case VALUE_CLIENT_MOBILE:
          return Resources.Mobile;
        default:
          return Resources.Unknow;
      }
    }

    /// <summary>
    /// Any code other than the three sides throws ArgumentException.
    /// </summary>
    public static string BuySellString(int bs) {
      switch (bs) {
        case VALUE_BUY:
          return Resources.Buy;
        case VALUE_SELL:
          return Resources.Sell;
        case VALUE_SELLSHT:
          return Resources.Shortsale;
      }
      throw new ArgumentException(string.Format(Resources.ErrIncorrectBuySell, bs));
    }

    /// <summary>
    /// Matches lower-cased English words, with VALUE_SELLSHT written as sellshort; other text
    /// throws ArgumentException and null throws at ToLower.
    /// </summary>
    public static int BuySellString(string bs) {
      switch (bs.ToLower()) {
        case "buy":
          return VALUE_BUY;
        case "sell":
          return VALUE_SELL;
        case "sellshort":
          return VALUE_SELLSHT;
      }
      throw new ArgumentException(string.Format(Resources.ErrIncorrectBuySell, bs));
    }

    /// <summary>
    /// Runs once, before the first use of any static member. Static field initializers run before
    /// this body, so the = null initializers below do not wipe the tables built here.
    /// </summary>
    static Const() {
      // Short display names. The repeated VALUE_OCO_ORDER line just overwrites the same key, so
      // each code appears once.
      orderTypeNames = new Dictionary<int, string>();
      orderTypeNames[VALUE_LIMIT] = Resources.Limit;
      orderTypeNames[VALUE_LIMIT_OPEN] = Resources.LimitOpen;
      orderTypeNames[VALUE_LIMIT_CLOSE] = Resources.LimitClose;
      orderTypeNames[VALUE_MARKET] = Resources.Market;
      orderTypeNames[VALUE_MARKET_OPEN] = Resources.MarketOpen;
      orderTypeNames[VALUE_MARKET_CLOSE] = Resources.MarketClose;
      orderTypeNames[VALUE_STOP_LIMIT] = Resources.StopLimit;
      orderTypeNames[VALUE_STOP_MARKET] = Resources.StopMarket;
      orderTypeNames[VALUE_TRAILING_STOP] = Resources.TrailingStop; // 34
      orderTypeNames[VALUE_RESERVE] = Resources.Reserve;
      orderTypeNames[VALUE_RSV_DISC] = Resources.RsvDisc; // 44
      orderTypeNames[VALUE_DISCRETIONARY] = Resources.DiscOrder;
      orderTypeNames[VALUE_PEGGED] = Resources.Pegged;
      orderTypeNames[VALUE_RSV_PEGGED] = Resources.RsvPegged;
      orderTypeNames[VALUE_VWAP] = Resources.Vwap;
      orderTypeNames[VALUE_LIMIT_TTO] = Resources.TtoLimit;
      orderTypeNames[VALUE_LIMIT_STOPMKT] = Resources.LmtStopMktFull;
      orderTypeNames[VALUE_LIMIT_TRAIL] = Resources.LimitTrail;
      orderTypeNames[VALUE_MARKET_TTO] = Resources.TtoMarket;
      orderTypeNames[VALUE_MARKET_TRAIL] = Resources.MarketTrail;
      orderTypeNames[VALUE_STOPLMT_TTO] = Resources.TtoStopLimit;
      orderTypeNames[VALUE_STOPLMT_TRAIL] = Resources.StopLimitTrail;
      orderTypeNames[VALUE_STOP_TTO] = Resources.TtoStop;
      orderTypeNames[VALUE_STOP_TRAIL] = Resources.StopTrail;
      orderTypeNames[VALUE_RSV_TTO] = Resources.TtoReserve;
      orderTypeNames[VALUE_STRADDLE] = Resources.Straddle;
      orderTypeNames[VALUE_STRANGLE] = Resources.Strangle;
      orderTypeNames[VALUE_OCO_ORDER] = Resources.OcoOrder;
      orderTypeNames[VALUE_OCO_ORDER] = Resources.OcoOrder;
      orderTypeNames[VALUE_STOP] = Resources.Stop;
      orderTypeNames[VALUE_SLTP_LIMIT] = Resources.SLTPLimit;
      orderTypeNames[VALUE_SLTP_STOP] = Resources.SLTPStop;
      orderTypeNames[VALUE_MANUAL] = Resources.Manual;

      // The reverse table uses Add, which throws ArgumentException on a repeated name. Every short
      // name must therefore be distinct, or the class fails to initialize and any later use of
      // Const throws TypeInitializationException.
      orderTypesByName = new Dictionary<string, int>();
      foreach (int id in orderTypeNames.Keys) {
        orderTypesByName.Add(orderTypeNames[id], id);
      }

      // Longer labels for the same codes; several entries reuse the short text where no longer
      // form is given.
      orderTypeFullNames = new Dictionary<int, string>();
      orderTypeFullNames[VALUE_LIMIT] = Resources.Limit;
      orderTypeFullNames[VALUE_LIMIT_OPEN] = Resources.LimitOpenFull;
      orderTypeFullNames[VALUE_LIMIT_CLOSE] = Resources.Limit_CloseFull;
      orderTypeFullNames[VALUE_MARKET] = Resources.Market;
      orderTypeFullNames[VALUE_MARKET_OPEN] = Resources.Market_OpenFull;
      orderTypeFullNames[VALUE_MARKET_CLOSE] = Resources.Market_CloseFull;
      orderTypeFullNames[VALUE_STOP_LIMIT] = Resources.StopLimit;
      orderTypeFullNames[VALUE_STOP_MARKET] = Resources.StopMarket;
      orderTypeFullNames[VALUE_TRAILING_STOP] = Resources.TrlStop;
      orderTypeFullNames[VALUE_RESERVE] = Resources.Reserve;
      orderTypeFullNames[VALUE_RSV_DISC] = Resources.RsvDiscrFull;
      orderTypeFullNames[VALUE_DISCRETIONARY] = Resources.DiscOrderFull;
      orderTypeFullNames[VALUE_PEGGED] = Resources.Pegged;
      orderTypeFullNames[VALUE_RSV_PEGGED] = Resources.RsvPeggedFull;
      orderTypeFullNames[VALUE_VWAP] = Resources.Vwap;
      orderTypeFullNames[VALUE_LIMIT_TTO] = Resources.TtoLimit;
      orderTypeFullNames[VALUE_LIMIT_STOPMKT] = Resources.LmtStopMktFull;
      orderTypeFullNames[VALUE_LIMIT_TRAIL] = Resources.LimitTrail;
      orderTypeFullNames[VALUE_MARKET_TTO] = Resources.TtoMarket;
      orderTypeFullNames[VALUE_MARKET_TRAIL] = Resources.MktTrlFull;
      orderTypeFullNames[VALUE_STOPLMT_TTO] = Resources.TtoStopLimit;
      orderTypeFullNames[VALUE_STOPLMT_TRAIL] = Resources.StopLimitTrlFull;
      orderTypeFullNames[VALUE_STOP_TTO] = Resources.TtoStop;
      orderTypeFullNames[VALUE_STOP_TRAIL] = Resources.StopTrlFull;
      orderTypeFullNames[VALUE_RSV_TTO] = Resources.TtoReserveFull;
      orderTypeFullNames[VALUE_STRADDLE] = Resources.Straddle;
      orderTypeFullNames[VALUE_STRANGLE] = Resources.Strangle;
      orderTypeFullNames[VALUE_OCO_ORDER] = Resources.OcoOrder;
      orderTypeFullNames[VALUE_OCO_ORDER] = Resources.OcoOrder;
      orderTypeFullNames[VALUE_STOP] = Resources.Stop;
      orderTypeFullNames[VALUE_SLTP_LIMIT] = Resources.SLTPLimit;
      orderTypeFullNames[VALUE_SLTP_STOP] = Resources.SLTPStop;
      orderTypeFullNames[VALUE_MANUAL] = Resources.Manual;

      // The same distinct-name rule as the short table applies, since Add is used again.
      orderTypesByFullName = new Dictionary<string, int>();
      foreach (int id in orderTypeFullNames.Keys) {
        orderTypesByFullName.Add(orderTypeFullNames[id], id);
      }

      // Time-in-force labels; VALUE_GTX is shown with Resources.ValueArca.
      tifNames = new Dictionary<int, string>();
      tifNames[VALUE_DAY] = Resources.ValueDay;
      tifNames[VALUE_DAYPLUS] = Resources.ReqDayPlus;
      tifNames[VALUE_DAYNB] = Resources.ValueDayNB;
      tifNames[VALUE_GTX] = Resources.ValueArca;
      tifNames[VALUE_GTC] = Resources.ValueGTC;
      tifNames[VALUE_IOC] = Resources.ValueIOC;

      // Built with the indexer, so a repeated label would not throw; the id written last for that
      // label wins.
      tifsByName = new Dictionary<string, int>();
      foreach (int id in tifNames.Keys) {
        tifsByName[tifNames[id]] = id;
      }

      // Labels for all four VALUE_SPREAD_ codes.
      spreadModeNames = new Dictionary<int, string>();
      spreadModeNames[VALUE_SPREAD_NOTFIXED] = Resources.StrSpreadNotFixed;
      spreadModeNames[VALUE_SPREAD_BYBID] = Resources.StrSpreadByBid;
      spreadModeNames[VALUE_SPREAD_BYASK] = Resources.StrSpreadByAsk;
      spreadModeNames[VALUE_SPREAD_BIDPLUSASKDIV2] = Resources.StrSpreadBidAskDiv2;

      spreadModesByName = new Dictionary<string, int>();
      foreach (int id in spreadModeNames.Keys) {
        spreadModesByName[spreadModeNames[id]] = id;
      }
    }

    /// <summary>
    /// These tables are filled by the static constructor. The lookups below only read them, and
    /// nothing writes to them after initialization.
    /// </summary>
    private static Dictionary<string, int> orderTypesByName = null;
    private static Dictionary<int, string> orderTypeNames = null;
    private static Dictionary<string, int> orderTypesByFullName = null;
    private static Dictionary<int, string> orderTypeFullNames = null;
    private static Dictionary<string, int> tifsByName = null;
    private static Dictionary<int, string> tifNames = null;
    private static Dictionary<string, int> spreadModesByName = null;
    private static Dictionary<int, string> spreadModeNames = null;

    /// <summary>
    /// Reverse lookups match exactly and case-sensitively with the default string comparer. An
    /// unknown name returns -1, and a null name throws from ContainsKey.
    /// </summary>
    public static int OrderTypeFullName(string fullName) {
      if (orderTypesByFullName.ContainsKey(fullName)) {
        return orderTypesByFullName[fullName];
      }
      return -1;
    }

    /// <summary>
    /// Same contract as the full-name lookup, over the short-name table.
    /// </summary>
    public static int OrderTypeName(string name) {
      if (orderTypesByName.ContainsKey(name)) {
        return orderTypesByName[name];
      }
      return -1;
    }

    /// <summary>
    /// Id-to-text lookups return null for codes missing from the table, such as VALUE_NOW, which is
    /// never added.
    /// </summary>
    public static string OrderTypeFullName(int orderType) {
      if (orderTypeFullNames.ContainsKey(orderType)) {
        return orderTypeFullNames[orderType];
      }
      return null;
    }

    public static string OrderTypeName(int orderType) {
      if (orderTypeNames.ContainsKey(orderType)) {
        return orderTypeNames[orderType];
      }
      return null;
    }

    /// <summary>
    /// Returns -1 for unrecognized text, the same sentinel the order type lookups use.
    /// </summary>
    public static int TIFName(string tifName) {
      if (tifsByName.ContainsKey(tifName)) {
        return tifsByName[tifName];
      }
      return -1;
    }

    public static string TIFName(int tifType) {
      if (tifNames.ContainsKey(tifType)) {
        return tifNames[tifType];
      }
      return null;
    }

    /// <summary>
    /// Inverse of SpreadMode(int); returns -1 when the label is unknown.
    /// </summary>
    public static int SpreadMode(string modeName) {
      if (spreadModesByName.ContainsKey(modeName)) {
        return spreadModesByName[modeName];
      }
      return -1;
    }

    public static string SpreadMode(int mode) {
      if (spreadModeNames.ContainsKey(mode)) {
        return spreadModeNames[mode];
      }
      return null;
    }

    /// <summary>
    /// Copies the labels into a fresh array on each call, so callers may change it without touching
    /// the table.
    /// </summary>
    public static string[] SpreadModes {
      get {
        string[] modes = new string[spreadModeNames.Count];
        spreadModeNames.Values.CopyTo(modes, 0);
        return modes;
      }
    }

    /// <summary>
    /// Null gives false. Otherwise surrounding spaces are dropped and case is ignored, so padded or
    /// upper-case input still matches the resource text.
    /// </summary>
    public static bool IsAll(string str) {
      return str != null && str.Trim().ToLower() == Resources.SMeaningAll.ToLower();
    }

    public const string Undefined = "<...>";

    /// <summary>
    /// Graphics unit for drawing measurements, fixed to pixels.
    /// </summary>
    public const GraphicsUnit GrUnit = GraphicsUnit.Pixel;
  }
}
