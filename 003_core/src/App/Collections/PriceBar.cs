/*
 * Base class for the bar types, holding one long, two double and two int private fields at their
 * default values.
 */
namespace App.Collections
{
	#region AllSignalType.std

	internal class PriceBar
	{
		private long _openTime;
		private double _oldOpen;
		private int _oldVolumeCount;
		private double _oldVolume;
		private int _oldHistoryVolumeCount;
		
		public PriceBar()
		{
		}
	}

	#endregion
}
