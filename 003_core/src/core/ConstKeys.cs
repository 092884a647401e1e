namespace core {
  /// <summary>
  /// Keys of report data (Report.FormattedData names a provider sends), the account name separator
  /// and the compiler's descriptor kinds.
  /// </summary>
  public partial class Const {
    public const string EVENT_PREFIX = "event_";
    public const string SYMBOL_ID = "symbol";
    public const string ACC_AMOUNT_SOURCE = "amount";
    public const string ACC_ON_PLACING = "amount_on_placing";
    public const string TRADER = "trader";
    public const string ACCOUNT_PART_NAME_SEPARATOR = ":";

    public const string SRC_CONSTANT = "constant";
    public const string SRC_VARIABLE = "variable";
    public const string SRC_FUNCTION = "function";
  }
}
