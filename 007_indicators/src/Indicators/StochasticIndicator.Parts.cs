namespace Indicators {

	internal partial class StochasticIndicator {
    private int period1 { get { return slowK; } set { slowK = value; } }
    private int period2 { get { return slowD; } set { slowD = value; } }
    private int period3 { get { return slowK2; } set { slowK2 = value; } }
    private int period4 { get { return slowK2Method; } set { slowK2Method = value; } }
    private int period5 { get { return overBoughtLevel; } set { overBoughtLevel = value; } }
    private int period6 { get { return overSoldLevel; } set { overSoldLevel = value; } }
  }
}
