/*
 * Stores fast, slow and efficiency periods for a smoothing indicator, defaulting to 2, 10 and 10.
 * Each value uses one method name overloaded as a getter with no argument and a setter taking an
 * int, and attribute index 1 or 2 tells the XML conversion which is which.
 */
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

			// The three periods and the signature are copied, and the provider is cloned only when
			// one is set, so a copy never holds the original's provider reference.
			s.DataProvider = (DataProvider != null ? (SeriesObject) DataProvider.Clone() : null);
			s.Signature = Signature;
			
			s.fastPeriod = fastPeriod;
			s.slowPeriod = slowPeriod;
			s.efficiencyPeriod = efficiencyPeriod;

			return s;
		}
		
		#endregion
		
		private int fastPeriod = 2, slowPeriod = 10, efficiencyPeriod = 10;

		[LocalizedDisplayName(10, "ind.fastPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.fastPeriod", typeof(int), 1)]
		public int FastPeriod() { return fastPeriod; }

		[XmlValueCoverter("ind.fastPeriod", typeof(int), 2)]
		public void FastPeriod(int value) { fastPeriod = value; }

		[LocalizedDisplayName(11, "ind.slowPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.slowPeriod", typeof(int), 1)]
		public int SlowPeriod() { return slowPeriod; }

		[XmlValueCoverter("ind.slowPeriod", typeof(int), 2)]
		public void SlowPeriod(int value) { slowPeriod = value; }

		[LocalizedDisplayName(12, "ind.effPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.effPeriod", typeof(int), 1)]
		public int EfficiencyPeriod() { return efficiencyPeriod; }

		[XmlValueCoverter("ind.effPeriod", typeof(int), 2)]
		public void EfficiencyPeriod(int value) { efficiencyPeriod = value; }
	}
}
