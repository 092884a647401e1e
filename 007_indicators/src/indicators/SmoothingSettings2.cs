using controls.settings;
using interfaces;
using interfaces.settings;
using utils.settings;

namespace Indicators
{
    [TabPage("lta001", "lta001")]
	[Settings("lta005", typeof(SmoothingSettings2))]
	[ClassConverter("lta005", typeof(SmoothingSettings2))]
	internal class SmoothingSettings2 : SingleSerieSettings
	{
		#region Clone

		public override System.Object Clone()
		{
			SmoothingSettings2 s = new SmoothingSettings2();

			s.DataProvider = (DataProvider != null ? (SeriesObject) DataProvider.Clone() : null);
			s.Signature = Signature;
			
			s.speed = speed;
			s.slowestSMA = slowestSMA;
			s.fastestSMA = fastestSMA;

			return s;
		}
		
		#endregion
		
		private int speed = 2, slowestSMA = 10, fastestSMA = 10;
	}
}
