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
	}
}
