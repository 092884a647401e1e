/*
 * Extends PriceBar with one long and two double fields, all zero-initialized.
 */
namespace App.Collections
{
	#region CandleSignalType.Vstd
	internal class BarWithVolume : PriceBar
	{
		private long _prevOpenTime;
		private double _prevVolume;
		private double _actualVolume;
		
		public BarWithVolume()
		{
		}
	}
	#endregion
}
