using core.data;
using interfaces;

namespace guicore.interfaces
{
  public class NewOrderArgs: ParamEventArgs
  {
    private Account FAccount;
    private Instrument FInstrument;

    /// <summary>
    /// Returns account specified with this event
    /// </summary>
    public Account Account
    {
      get{return FAccount;}
    }

    /// <summary>
    /// Returns instrument specified with this event
    /// </summary>
    public Instrument Instrument
    {
      get{return FInstrument;}
    }

    /// <summary>
    /// The instrument comes first and the account second, the reverse of the properties; neither is
    /// checked for null.
    /// </summary>
    public NewOrderArgs(Instrument instr, Account account):base(null)
    {
      FAccount = account;
      FInstrument = instr;
    }
  }
}
