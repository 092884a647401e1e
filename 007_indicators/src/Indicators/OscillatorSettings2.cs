/*
 * Holds three integer periods and a flag for an oscillator. The periods are exposed through
 * getter/setter method pairs whose attributes give each one a display name, a category and an XML
 * key, with index 1 marking the reader and 2 the writer. Clone copies all four fields.
 */
using controls.settings;
using interfaces;
using interfaces.settings;
using utils.settings;

namespace Indicators
{
	[TabPage("lta001", "lta001")]
	[Settings("lta018", typeof(OscillatorSettings2))]
	[ClassConverter("lta018", typeof(OscillatorSettings2))]
	internal class OscillatorSettings2 : SingleSerieSettings
	{
		#region Clone

		public override System.Object Clone()
		{
			OscillatorSettings2 s = new OscillatorSettings2();
			
			// The data provider is cloned when present and left null otherwise, so the copy gets
			// its own provider object rather than sharing it.
			s.DataProvider = (this.DataProvider != null ? (SeriesObject) this.DataProvider.Clone() : null);
			s.Signature = this.Signature;
			
			s.period = this.period;
			s.slow_period = this.slow_period;
			s.fast_period = this.fast_period;
			s.isFormedChart = this.isFormedChart;
			return s;
		}
		
		#endregion
		
		private bool isFormedChart = false;
		
		private int period = 12;
		
		private int slow_period = 26;
		
		private int fast_period = 9;

		/// <summary>
		/// The ind.fastPeriod pair reads and writes period (default 12). The ind.slowPeriod pair
		/// uses slow_period (26), and the ind.signalPeriod pair uses fast_period (9).
		/// </summary>
		[LocalizedDisplayName(10, "ind.fastPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.fastPeriod", typeof(int), 1)]
		public int GetFastPeriod() { return period; }

		[XmlValueCoverter("ind.fastPeriod", typeof(int), 2)]
		public void SetFastPeriod(int value) { period = value; }

		[LocalizedDisplayName(11, "ind.slowPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.slowPeriod", typeof(int), 1)]
		public int GetSlowPeriod() { return slow_period; }

		[XmlValueCoverter("ind.slowPeriod", typeof(int), 2)]
		public void SetSlowPeriod(int value) { slow_period = value; }

		[LocalizedDisplayName(12, "ind.signalPeriod")]
		[LocalizedCategory(2, "lta001")]
		[XmlValueCoverter("ind.signalPeriod", typeof(int), 1)]
		public int GetSignalPeriod() { return fast_period; }

		[XmlValueCoverter("ind.signalPeriod", typeof(int), 2)]
		public void SetSignalPeriod(int value) { fast_period = value; }

		/// <summary>
		/// isFormedChart has no getter and no conversion attributes, so apart from this setter it
		/// is carried only through Clone.
		/// </summary>
		public void SetEnabled(bool value) { isFormedChart = value; }
	}
}
