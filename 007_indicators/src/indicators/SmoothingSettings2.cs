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

		[LocalizedDisplayName(10, "ind.fastPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.fastPeriod", typeof(int), 1)]
		public int ti() { return speed; }

		[XmlValueCoverter("ind.fastPeriod", typeof(int), 2)]
		public void tj(int value) { speed = value; }

		[LocalizedDisplayName(11, "ind.slowPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.slowPeriod", typeof(int), 1)]
		public int tj() { return slowestSMA; }

		[XmlValueCoverter("ind.slowPeriod", typeof(int), 2)]
		public void tk(int value) { slowestSMA = value; }

		[LocalizedDisplayName(12, "ind.effPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.effPeriod", typeof(int), 1)]
		public int tk() { return fastestSMA; }

		[XmlValueCoverter("ind.effPeriod", typeof(int), 2)]
		public void tl(int value) { fastestSMA = value; }
	}
}
